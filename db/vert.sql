CREATE TABLE vert (
  vert_mandant TINYINT UNSIGNED NOT NULL,
  vert_key_vert INT NOT NULL,
  vert_vert INT NULL,
  vert_bez VARCHAR(255) NULL,
  vert_manuelle_eingabe BOOLEAN NOT NULL,
  vert_filialkeys VARCHAR(255) NULL,
  PRIMARY KEY (vert_mandant, vert_key_vert)
);
