CREATE TABLE pmap (
  pmap_key_pmak INT NOT NULL,
  pmap_key_fili INT NOT NULL,
  pmap_key_agru INT NOT NULL,
  pmap_key_aaus TINYINT UNSIGNED NOT NULL,
  pmap_pos_ref TINYINT UNSIGNED NOT NULL,
  pmap_vk_neu DECIMAL(18,4) NOT NULL,
  pmap_deldat DATETIME NULL,
  PRIMARY KEY (pmap_key_pmak, pmap_key_fili, pmap_key_agru, pmap_key_aaus, pmap_pos_ref)
);
