CREATE TABLE raba (
  raba_mandant TINYINT UNSIGNED NOT NULL,
  raba_art SMALLINT NOT NULL,
  raba_bez VARCHAR(255) NULL,
  PRIMARY KEY (raba_mandant, raba_art)
);
