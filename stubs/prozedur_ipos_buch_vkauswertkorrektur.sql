-- SQL Server stand-in: the procedure ipos_buch_vkauswertkorrektur writes one journal row a call with the value of each
-- parameter.
DROP PROCEDURE IF EXISTS ipos_buch_vkauswertkorrektur;
DELIMITER //
CREATE PROCEDURE ipos_buch_vkauswertkorrektur(
  IN KeyAgru INT,
  IN KeyAaus TINYINT UNSIGNED,
  IN AbDatum DATETIME)
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_vkauswertkorrektur', CONCAT_WS(';',
      CONCAT('KeyAgru=', IFNULL(KeyAgru, '')),
      CONCAT('KeyAaus=', IFNULL(KeyAaus, '')),
      CONCAT('AbDatum=', IFNULL(AbDatum, ''))));
END //
DELIMITER ;
