CREATE TABLE akvk (
  akvk_mandant TINYINT UNSIGNED NOT NULL,
  akvk_key_lief INT NOT NULL,
  akvk_warengrp VARCHAR(255) NULL,
  akvk_bis_ek DECIMAL(18,4) NOT NULL,
  akvk_kalkulation DECIMAL(18,4) NOT NULL,
  akvk_multiplikator DECIMAL(18,4) NULL,
  akvk_zugabe DECIMAL(18,4) NULL,
  PRIMARY KEY (akvk_mandant, akvk_key_lief, akvk_bis_ek)
);
