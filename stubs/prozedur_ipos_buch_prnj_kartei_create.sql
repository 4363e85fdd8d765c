-- SQL Server stand-in: the procedure ipos_buch_prnj_kartei_create writes one journal row a call with the value of each
-- parameter.
DROP PROCEDURE IF EXISTS ipos_buch_prnj_kartei_create;
DELIMITER //
CREATE PROCEDURE ipos_buch_prnj_kartei_create(
  IN KeyAgru INT,
  IN KeyAaus TINYINT UNSIGNED,
  IN MaxDjobNr INT,
  IN DruckTyp INT)
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_prnj_kartei_create', CONCAT_WS(';',
      CONCAT('KeyAgru=', IFNULL(KeyAgru, '')),
      CONCAT('KeyAaus=', IFNULL(KeyAaus, '')),
      CONCAT('MaxDjobNr=', IFNULL(MaxDjobNr, '')),
      CONCAT('DruckTyp=', IFNULL(DruckTyp, ''))));
END //
DELIMITER ;
