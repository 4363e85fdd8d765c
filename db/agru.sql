CREATE TABLE agru (
  agru_mandant TINYINT UNSIGNED NOT NULL,
  agru_key_agru INT NOT NULL,
  agru_gg INT NULL,
  agru_deldat DATETIME NULL,
  agru_key_lief INT NOT NULL,
  agru_key_lief_gh INT NULL,
  agru_warengrp VARCHAR(255) NULL,
  agru_identnr VARCHAR(255) NULL,
  agru_modell VARCHAR(255) NULL,
  agru_letzter_we DATETIME NULL,
  agru_handelsmarke VARCHAR(255) NULL,
  agru_herstellerartnr VARCHAR(255) NULL,
  agru_ohne_bestand BOOLEAN NULL,
  PRIMARY KEY (agru_mandant, agru_key_agru)
);
