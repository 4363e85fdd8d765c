CREATE TABLE akez (
  akez_mandant TINYINT UNSIGNED NOT NULL,
  akez_key_akez INT NOT NULL,
  akez_key_akek INT NOT NULL,
  akez_version INT NOT NULL,
  PRIMARY KEY (akez_mandant, akez_key_akez, akez_key_akek)
);
