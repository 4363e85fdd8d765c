CREATE TABLE lief (
  lief_mandant TINYINT UNSIGNED NOT NULL,
  lief_key_lief INT NOT NULL,
  lief_kurz VARCHAR(255) NULL,
  lief_lief VARCHAR(255) NULL,
  lief_aufs DECIMAL(18,4) NULL,
  PRIMARY KEY (lief_mandant, lief_key_lief)
);
