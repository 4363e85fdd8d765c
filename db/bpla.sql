CREATE TABLE bpla (
  bpla_mandant TINYINT UNSIGNED NOT NULL,
  bpla_bestnr INT NOT NULL,
  bpla_lfd_nr SMALLINT NOT NULL,
  bpla_key_fili INT NOT NULL,
  bpla_key_agru INT NOT NULL,
  bpla_key_aaus TINYINT UNSIGNED NOT NULL,
  bpla_pos_ref TINYINT UNSIGNED NULL,
  bpla_auftragsnr_lieferant VARCHAR(255) NULL
);
