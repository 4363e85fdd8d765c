CREATE TABLE arek (
  arek_mandant TINYINT UNSIGNED NOT NULL,
  arek_key_agru INT NOT NULL,
  arek_key_aaus TINYINT UNSIGNED NOT NULL,
  arek_pos_ref TINYINT UNSIGNED NOT NULL,
  arek_ab DATETIME NOT NULL,
  arek_ek_waer VARCHAR(255) NULL,
  arek_ek_lief DECIMAL(18,4) NULL,
  arek_kurs DECIMAL(18,4) NULL,
  arek_brutto DECIMAL(18,4) NULL,
  arek_netto DECIMAL(18,4) NULL,
  arek_aktiv BOOLEAN NULL,
  arek_editor SMALLINT NOT NULL,
  arek_editdat DATETIME NOT NULL,
  arek_Kosten DECIMAL(18,4) NOT NULL,
  arek_Rabatt DECIMAL(18,4) NOT NULL,
  arek_key_prak INT NULL,
  PRIMARY KEY (arek_mandant, arek_key_agru, arek_key_aaus, arek_pos_ref, arek_ab)
);
