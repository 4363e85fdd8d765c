CREATE TABLE mans (
  mans_mandant TINYINT UNSIGNED NOT NULL,
  mans_aufs DECIMAL(18,4) NULL,
  PRIMARY KEY (mans_mandant)
);
