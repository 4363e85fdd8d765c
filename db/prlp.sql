CREATE TABLE prlp (
  prlp_mandant TINYINT UNSIGNED NOT NULL,
  prlp_prlg VARCHAR(255) NOT NULL,
  prlp_key_prlp TINYINT UNSIGNED NOT NULL,
  prlp_preis DECIMAL(18,4) NOT NULL,
  PRIMARY KEY (prlp_mandant, prlp_prlg, prlp_key_prlp)
);
