CREATE TABLE rqbk (
  rqbk_mandant TINYINT UNSIGNED NOT NULL,
  rqbk_key_rqbk INT NOT NULL AUTO_INCREMENT,
  rqbk_id INT NULL,
  rqbk_amount INT NOT NULL,
  rqbk_date DATETIME NULL,
  rqbk_shop INT NULL,
  rqbk_shop_gln VARCHAR(50) NULL,
  rqbk_gtin VARCHAR(50) NULL,
  rqbk_articlenumber VARCHAR(50) NULL,
  rqbk_inputsize VARCHAR(50) NULL,
  rqbk_user VARCHAR(50) NULL,
  rqbk_sender_id VARCHAR(50) NULL,
  rqbk_erfolgreich_gebucht BOOLEAN NOT NULL DEFAULT 0,
  rqbk_error VARCHAR(4000) NULL,
  rqbk_editdat DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (rqbk_mandant, rqbk_key_rqbk),
  KEY (rqbk_key_rqbk)
);
