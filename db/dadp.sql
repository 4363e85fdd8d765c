CREATE TABLE dadp (
  dadp_mandant TINYINT UNSIGNED NOT NULL,
  dadp_key_dadk INT NOT NULL,
  dadp_lieferscheinnummer VARCHAR(50) NULL,
  dadp_referenznummer VARCHAR(50) NULL,
  dadp_paketnummer VARCHAR(35) NULL
);
