CREATE TABLE schluessel (
  schl_mandant TINYINT UNSIGNED NOT NULL,
  schl_tabelle VARCHAR(30) NOT NULL,
  schl_wert INT NOT NULL,
  PRIMARY KEY (schl_mandant, schl_tabelle)
);
