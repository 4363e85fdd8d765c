CREATE TABLE dadk (
  dadk_mandant TINYINT UNSIGNED NOT NULL,
  dadk_key_dadk INT NOT NULL,
  dadk_key_lief INT NOT NULL,
  PRIMARY KEY (dadk_mandant, dadk_key_dadk)
);
