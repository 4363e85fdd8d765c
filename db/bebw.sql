CREATE TABLE bebw (
  bebw_mandant TINYINT UNSIGNED NOT NULL,
  bebw_nummer INT NOT NULL,
  bebw_key_wkop INT NULL,
  bebw_key_wpar SMALLINT NULL,
  bebw_key_wpag INT NULL,
  bebw_key_fili INT NOT NULL,
  bebw_key_agru INT NOT NULL,
  bebw_key_aaus TINYINT UNSIGNED NOT NULL,
  bebw_pos_ref TINYINT UNSIGNED NOT NULL,
  bebw_menge INT NOT NULL,
  bebw_bestellnr INT NULL,
  bebw_key_saison_dispo SMALLINT NULL,
  PRIMARY KEY (bebw_mandant, bebw_nummer)
);
