CREATE TABLE wpar (
  wpar_mandant TINYINT UNSIGNED NOT NULL,
  wpar_key_wkop INT NOT NULL,
  wpar_key_wpar SMALLINT NOT NULL,
  PRIMARY KEY (wpar_mandant, wpar_key_wkop, wpar_key_wpar)
);
