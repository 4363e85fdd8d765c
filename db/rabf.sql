CREATE TABLE rabf (
  rabf_mandant TINYINT UNSIGNED NOT NULL,
  rabf_typ VARCHAR(1) NOT NULL,
  rabf_key_rabk INT NOT NULL,
  rabf_key_aaus TINYINT UNSIGNED NOT NULL,
  rabf_posnr TINYINT UNSIGNED NOT NULL,
  rabf_aktiv BOOLEAN NOT NULL,
  rabf_bez VARCHAR(255) NULL,
  rabf_additiv BOOLEAN NOT NULL,
  rabf_rabatt DECIMAL(18,4) NOT NULL,
  PRIMARY KEY (rabf_mandant, rabf_typ, rabf_key_rabk, rabf_key_aaus, rabf_posnr)
);
