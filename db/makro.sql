CREATE TABLE makro (
  makro_mandant TINYINT UNSIGNED NOT NULL,
  makro_user VARCHAR(100) NOT NULL,
  makro_formular VARCHAR(100) NOT NULL,
  makro_bezeichnung VARCHAR(100) NOT NULL,
  makro_wert TEXT NULL,
  PRIMARY KEY (makro_mandant, makro_user, makro_formular, makro_bezeichnung)
);
