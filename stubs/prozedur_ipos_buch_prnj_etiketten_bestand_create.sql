-- SQL Server stand-in: the procedure ipos_buch_prnj_etiketten_bestand_create writes one journal row a call with the value of each
-- parameter.
DROP PROCEDURE IF EXISTS ipos_buch_prnj_etiketten_bestand_create;
DELIMITER //
CREATE PROCEDURE ipos_buch_prnj_etiketten_bestand_create(
  IN KeyAgru INT,
  IN KeyAaus TINYINT UNSIGNED,
  IN DruckTyp INT,
  IN EtikettenTyp VARCHAR(255),
  IN Bestandsarten INT,
  IN MaxDjobNr INT)
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_prnj_etiketten_bestand_create', CONCAT_WS(';',
      CONCAT('KeyAgru=', IFNULL(KeyAgru, '')),
      CONCAT('KeyAaus=', IFNULL(KeyAaus, '')),
      CONCAT('DruckTyp=', IFNULL(DruckTyp, '')),
      CONCAT('EtikettenTyp=', IFNULL(EtikettenTyp, '')),
      CONCAT('Bestandsarten=', IFNULL(Bestandsarten, '')),
      CONCAT('MaxDjobNr=', IFNULL(MaxDjobNr, ''))));
END //
DELIMITER ;
