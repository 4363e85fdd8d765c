CREATE TABLE grps (
  grps_mandant TINYINT UNSIGNED NOT NULL,
  grps_gg INT NOT NULL,
  grps_pos_ref TINYINT UNSIGNED NOT NULL,
  grps_groesse VARCHAR(255) NULL,
  PRIMARY KEY (grps_mandant, grps_gg, grps_pos_ref)
);
