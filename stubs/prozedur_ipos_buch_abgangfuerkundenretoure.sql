-- SQL Server stand-in: the procedure ipos_buch_abgangfuerkundenretoure writes one journal row a call with the value of each
-- parameter.
DROP PROCEDURE IF EXISTS ipos_buch_abgangfuerkundenretoure;
DELIMITER //
CREATE PROCEDURE ipos_buch_abgangfuerkundenretoure(
  IN KeyAgru INT,
  IN KeyAaus TINYINT UNSIGNED,
  IN KeyFili INT,
  IN KeyPosRef TINYINT UNSIGNED,
  IN Menge DECIMAL(18,4),
  IN VkIst DECIMAL(18,4),
  IN EkNetto DECIMAL(18,4),
  IN EkBrutto DECIMAL(18,4),
  IN KeyPers INT,
  IN KeyKund INT,
  IN BonNr INT)
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_abgangfuerkundenretoure', CONCAT_WS(';',
      CONCAT('KeyAgru=', IFNULL(KeyAgru, '')),
      CONCAT('KeyAaus=', IFNULL(KeyAaus, '')),
      CONCAT('KeyFili=', IFNULL(KeyFili, '')),
      CONCAT('KeyPosRef=', IFNULL(KeyPosRef, '')),
      CONCAT('Menge=', IFNULL(Menge, '')),
      CONCAT('VkIst=', IFNULL(VkIst, '')),
      CONCAT('EkNetto=', IFNULL(EkNetto, '')),
      CONCAT('EkBrutto=', IFNULL(EkBrutto, '')),
      CONCAT('KeyPers=', IFNULL(KeyPers, '')),
      CONCAT('KeyKund=', IFNULL(KeyKund, '')),
      CONCAT('BonNr=', IFNULL(BonNr, ''))));
END //
DELIMITER ;
