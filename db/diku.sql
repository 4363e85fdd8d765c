CREATE TABLE diku (
  diku_mandant TINYINT UNSIGNED NOT NULL,
  diku_bestnr INT NOT NULL,
  diku_key_agru INT NOT NULL,
  diku_key_aaus TINYINT UNSIGNED NOT NULL,
  diku_lfdnr SMALLINT NOT NULL,
  diku_key_fili INT NOT NULL,
  diku_pos_ref TINYINT UNSIGNED NOT NULL,
  diku_menge DECIMAL(18,4) NOT NULL,
  diku_key_kund INT NULL
);
