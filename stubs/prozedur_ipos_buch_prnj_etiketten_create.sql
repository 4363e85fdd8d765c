-- SQL Server stand-in: the procedure ipos_buch_prnj_etiketten_create writes one journal row a call with the value of each
-- parameter.
DROP PROCEDURE IF EXISTS ipos_buch_prnj_etiketten_create;
DELIMITER //
CREATE PROCEDURE ipos_buch_prnj_etiketten_create(
  IN KeyAgru INT,
  IN KeyAaus TINYINT UNSIGNED,
  IN KeyFili INT,
  IN PosRef TINYINT UNSIGNED,
  IN Menge DECIMAL(18,4),
  IN BuchArt TINYINT UNSIGNED,
  IN PreisDatum DATETIME,
  IN DruckTyp INT,
  IN KeyKund INT,
  IN MaxDjobNr INT,
  IN Ettyp VARCHAR(255))
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_prnj_etiketten_create', CONCAT_WS(';',
      CONCAT('KeyAgru=', IFNULL(KeyAgru, '')),
      CONCAT('KeyAaus=', IFNULL(KeyAaus, '')),
      CONCAT('KeyFili=', IFNULL(KeyFili, '')),
      CONCAT('PosRef=', IFNULL(PosRef, '')),
      CONCAT('Menge=', IFNULL(Menge, '')),
      CONCAT('BuchArt=', IFNULL(BuchArt, '')),
      CONCAT('PreisDatum=', IFNULL(PreisDatum, '')),
      CONCAT('DruckTyp=', IFNULL(DruckTyp, '')),
      CONCAT('KeyKund=', IFNULL(KeyKund, '')),
      CONCAT('MaxDjobNr=', IFNULL(MaxDjobNr, '')),
      CONCAT('Ettyp=', IFNULL(Ettyp, ''))));
END //
DELIMITER ;
