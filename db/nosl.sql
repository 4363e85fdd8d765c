CREATE TABLE nosl (
  nosl_mandant TINYINT UNSIGNED NOT NULL,
  nosl_key_agru INT NOT NULL,
  nosl_key_aaus TINYINT UNSIGNED NOT NULL,
  nosl_key_lief INT NOT NULL,
  nosl_ohne_startvorgang BOOLEAN NOT NULL,
  PRIMARY KEY (nosl_mandant, nosl_key_agru, nosl_key_aaus, nosl_key_lief)
);
