CREATE TABLE prap (
  prap_mandant TINYINT UNSIGNED NOT NULL,
  prap_key_prak INT NOT NULL,
  prap_posnr TINYINT UNSIGNED NOT NULL,
  prap_aktiv BOOLEAN NOT NULL,
  prap_bez VARCHAR(255) NULL,
  prap_additiv BOOLEAN NOT NULL,
  prap_rabatt DECIMAL(18,4) NOT NULL,
  PRIMARY KEY (prap_mandant, prap_key_prak, prap_posnr)
);
