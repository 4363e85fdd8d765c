CREATE TABLE wgru (
  wgru_mandant TINYINT UNSIGNED NOT NULL,
  wgru_warengrp VARCHAR(255) NOT NULL,
  wgru_aufs DECIMAL(18,4) NULL,
  PRIMARY KEY (wgru_mandant, wgru_warengrp)
);
