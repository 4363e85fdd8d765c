CREATE TABLE rqpa (
  rqpa_mandant TINYINT UNSIGNED NOT NULL,
  rqpa_key_rqpa INT NOT NULL AUTO_INCREMENT,
  rqpa_id INT NULL,
  rqpa_amount INT NOT NULL,
  rqpa_date DATETIME NULL,
  rqpa_shop INT NULL,
  rqpa_customerno INT NULL,
  rqpa_typeofchange VARCHAR(25) NULL,
  rqpa_user VARCHAR(25) NULL,
  rqpa_sender_id VARCHAR(50) NULL,
  rqpa_erfolgreich_gebucht BOOLEAN NOT NULL DEFAULT 0,
  rqpa_error VARCHAR(4000) NULL,
  rqpa_editdat DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (rqpa_mandant, rqpa_key_rqpa),
  KEY (rqpa_key_rqpa)
);
