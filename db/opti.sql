CREATE TABLE opti (
  opti_mandant TINYINT UNSIGNED NOT NULL,
  opti_option SMALLINT NOT NULL,
  opti_wert VARCHAR(255) NULL,
  PRIMARY KEY (opti_mandant, opti_option)
);
