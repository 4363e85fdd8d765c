CREATE TABLE rabk (
  rabk_mandant TINYINT UNSIGNED NOT NULL,
  rabk_typ VARCHAR(1) NOT NULL,
  rabk_key_rabk INT NOT NULL,
  rabk_key_aaus TINYINT UNSIGNED NOT NULL,
  PRIMARY KEY (rabk_mandant, rabk_typ, rabk_key_rabk, rabk_key_aaus)
);
