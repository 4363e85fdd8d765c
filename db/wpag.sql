CREATE TABLE wpag (
  wpag_mandant TINYINT UNSIGNED NOT NULL,
  wpag_key_wkop INT NOT NULL,
  wpag_key_wpar SMALLINT NOT NULL,
  wpag_key_wpag INT NOT NULL,
  wpag_bestnr INT NULL,
  wpag_menge DECIMAL(18,4) NULL,
  wpag_key_vert INT NULL,
  PRIMARY KEY (wpag_mandant, wpag_key_wkop, wpag_key_wpar, wpag_key_wpag)
);
