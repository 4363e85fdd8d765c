CREATE TABLE sais (
  sais_mandant TINYINT UNSIGNED NOT NULL,
  sais_key_saison SMALLINT NOT NULL,
  sais_saison TINYINT UNSIGNED NULL,
  sais_bez VARCHAR(255) NULL,
  PRIMARY KEY (sais_mandant, sais_key_saison)
);
