CREATE TABLE pmak (
  pmak_mandant TINYINT UNSIGNED NOT NULL,
  pmak_key_pmak INT NOT NULL,
  pmak_nummer INT NOT NULL,
  pmak_bez VARCHAR(255) NULL,
  pmak_von DATETIME NOT NULL,
  pmak_bis DATETIME NOT NULL,
  pmak_filialen VARCHAR(255) NULL,
  pmak_deldat DATETIME NULL,
  PRIMARY KEY (pmak_mandant, pmak_key_pmak)
);
