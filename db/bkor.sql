CREATE TABLE bkor (
  bkor_mandant TINYINT UNSIGNED NOT NULL,
  bkor_bestnr INT NULL,
  bkor_key_saison_dispo SMALLINT NULL,
  bkor_editor SMALLINT NULL,
  bkor_editdat DATETIME NULL
);
