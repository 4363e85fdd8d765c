CREATE TABLE fili (
  fili_mandant TINYINT UNSIGNED NOT NULL,
  fili_key_fili INT NOT NULL,
  fili_fili DECIMAL(2,0) NOT NULL,
  fili_kurz VARCHAR(255) NULL,
  fili_deldat DATETIME NULL,
  fili_kommissionslager BOOLEAN NOT NULL,
  fili_ztlg BOOLEAN NULL,
  PRIMARY KEY (fili_mandant, fili_key_fili)
);
