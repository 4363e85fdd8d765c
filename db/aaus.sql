CREATE TABLE aaus (
  aaus_mandant TINYINT UNSIGNED NOT NULL,
  aaus_key_agru INT NOT NULL,
  aaus_key_aaus TINYINT UNSIGNED NOT NULL,
  aaus_nos_aktiv BOOLEAN NOT NULL,
  PRIMARY KEY (aaus_mandant, aaus_key_agru, aaus_key_aaus)
);
