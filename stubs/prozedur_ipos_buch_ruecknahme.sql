-- SQL Server stand-in: the procedure ipos_buch_ruecknahme writes one journal row a call with the value of each
-- parameter.
DROP PROCEDURE IF EXISTS ipos_buch_ruecknahme;
DELIMITER //
CREATE PROCEDURE ipos_buch_ruecknahme(
  IN KeyAgru INT,
  IN KeyAaus TINYINT UNSIGNED,
  IN KeyFili INT,
  IN Artkz SMALLINT,
  IN KeyPosRef TINYINT UNSIGNED,
  IN Menge DECIMAL(18,4),
  IN VkAkt DECIMAL(18,4),
  IN VkIst DECIMAL(18,4),
  IN Wetter SMALLINT,
  IN BuchDatum DATETIME,
  IN KeyPers INT,
  IN KeyKund INT,
  IN Waehrung VARCHAR(255),
  IN BonNr INT,
  IN Referenz VARCHAR(255),
  IN RedGru VARCHAR(255),
  IN ReklGru VARCHAR(255),
  IN Kasse INT,
  IN KeyKast INT,
  IN BonPos INT,
  IN AgruPrwert DECIMAL(18,4),
  IN AgruPrae VARCHAR(255),
  IN AgruPrStatus INT)
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_ruecknahme', CONCAT_WS(';',
      CONCAT('KeyAgru=', IFNULL(KeyAgru, '')),
      CONCAT('KeyAaus=', IFNULL(KeyAaus, '')),
      CONCAT('KeyFili=', IFNULL(KeyFili, '')),
      CONCAT('Artkz=', IFNULL(Artkz, '')),
      CONCAT('KeyPosRef=', IFNULL(KeyPosRef, '')),
      CONCAT('Menge=', IFNULL(Menge, '')),
      CONCAT('VkAkt=', IFNULL(VkAkt, '')),
      CONCAT('VkIst=', IFNULL(VkIst, '')),
      CONCAT('Wetter=', IFNULL(Wetter, '')),
      CONCAT('BuchDatum=', IFNULL(BuchDatum, '')),
      CONCAT('KeyPers=', IFNULL(KeyPers, '')),
      CONCAT('KeyKund=', IFNULL(KeyKund, '')),
      CONCAT('Waehrung=', IFNULL(Waehrung, '')),
      CONCAT('BonNr=', IFNULL(BonNr, '')),
      CONCAT('Referenz=', IFNULL(Referenz, '')),
      CONCAT('RedGru=', IFNULL(RedGru, '')),
      CONCAT('ReklGru=', IFNULL(ReklGru, '')),
      CONCAT('Kasse=', IFNULL(Kasse, '')),
      CONCAT('KeyKast=', IFNULL(KeyKast, '')),
      CONCAT('BonPos=', IFNULL(BonPos, '')),
      CONCAT('AgruPrwert=', IFNULL(AgruPrwert, '')),
      CONCAT('AgruPrae=', IFNULL(AgruPrae, '')),
      CONCAT('AgruPrStatus=', IFNULL(AgruPrStatus, ''))));
END //
DELIMITER ;
