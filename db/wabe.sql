CREATE TABLE wabe (
  wabe_PCName VARCHAR(255) NOT NULL,
  wabe_Referenz VARCHAR(255) NOT NULL,
  wabe_mandant TINYINT UNSIGNED NOT NULL,
  wabe_von_key_Fili INT NOT NULL,
  wabe_an_key_fili INT NOT NULL,
  wabe_key_agru INT NULL,
  wabe_key_aaus TINYINT UNSIGNED NULL,
  wabe_pos_ref TINYINT UNSIGNED NOT NULL,
  wabe_menge DECIMAL(18,4) NULL,
  wabe_budat DATETIME NULL,
  wabe_Status DECIMAL(18,4) NULL,
  wabe_buchung_OK BOOLEAN NULL,
  wabe_Key_Pers INT NULL,
  wabe_bebw_nummer INT NULL,
  wabe_bkor_nummer INT NULL,
  PRIMARY KEY (wabe_mandant, wabe_PCName, wabe_Referenz)
);
