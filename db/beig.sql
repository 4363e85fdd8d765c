CREATE TABLE beig (
  beig_mandant TINYINT UNSIGNED NOT NULL,
  beig_eigenschaft CHAR(10) NOT NULL,
  beig_bez VARCHAR(255) NULL,
  PRIMARY KEY (beig_mandant, beig_eigenschaft)
);
