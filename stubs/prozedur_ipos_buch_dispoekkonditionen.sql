-- SQL Server stand-in: the procedure ipos_buch_dispoekkonditionen writes one journal row a call with the value of each
-- parameter. The executor calls it once a position: the order line's values, then the position's.
DROP PROCEDURE IF EXISTS ipos_buch_dispoekkonditionen;
DELIMITER //
CREATE PROCEDURE ipos_buch_dispoekkonditionen(
  IN Mandant TINYINT UNSIGNED,
  IN BestNr INT,
  IN KeyAgru INT,
  IN KeyAaus TINYINT UNSIGNED,
  IN LfdNr SMALLINT,
  IN Waehrung VARCHAR(255),
  IN KeyFili INT,
  IN PosRef TINYINT UNSIGNED,
  IN EkNetto DECIMAL(18,4),
  IN EkBrutto DECIMAL(18,4),
  IN EkLief DECIMAL(18,4),
  IN EkKosten DECIMAL(18,4),
  IN Kurs DECIMAL(18,4),
  IN KeyAkez INT,
  IN KeyWpag INT)
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_dispoekkonditionen', CONCAT_WS(';',
      CONCAT('Mandant=', IFNULL(Mandant, '')),
      CONCAT('BestNr=', IFNULL(BestNr, '')),
      CONCAT('KeyAgru=', IFNULL(KeyAgru, '')),
      CONCAT('KeyAaus=', IFNULL(KeyAaus, '')),
      CONCAT('LfdNr=', IFNULL(LfdNr, '')),
      CONCAT('Waehrung=', IFNULL(Waehrung, '')),
      CONCAT('KeyFili=', IFNULL(KeyFili, '')),
      CONCAT('PosRef=', IFNULL(PosRef, '')),
      CONCAT('EkNetto=', IFNULL(EkNetto, '')),
      CONCAT('EkBrutto=', IFNULL(EkBrutto, '')),
      CONCAT('EkLief=', IFNULL(EkLief, '')),
      CONCAT('EkKosten=', IFNULL(EkKosten, '')),
      CONCAT('Kurs=', IFNULL(Kurs, '')),
      CONCAT('KeyAkez=', IFNULL(KeyAkez, '')),
      CONCAT('KeyWpag=', IFNULL(KeyWpag, ''))));
END //
DELIMITER ;
