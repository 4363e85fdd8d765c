CREATE TABLE wkop (
  wkop_mandant TINYINT UNSIGNED NOT NULL,
  wkop_key_wkop INT NOT NULL,
  wkop_eingangsdatum DATETIME NULL,
  wkop_lieferschein_lief VARCHAR(255) NULL,
  PRIMARY KEY (wkop_mandant, wkop_key_wkop)
);
