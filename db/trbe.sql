CREATE TABLE trbe (
  trbe_mandant TINYINT UNSIGNED NOT NULL,
  trbe_key_agru INT,
  trbe_key_aaus TINYINT UNSIGNED,
  trbe_key_fili_von INT,
  trbe_key_fili_an INT,
  trbe_pos_ref TINYINT UNSIGNED,
  trbe_menge DECIMAL(18,4),
  trbe_buchdatum DATETIME,
  trbe_t_bkor_nummer INT
);
