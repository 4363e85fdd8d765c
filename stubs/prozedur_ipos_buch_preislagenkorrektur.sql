-- SQL Server stand-in: the procedure ipos_buch_preislagenkorrektur writes one journal row a call with the value of each
-- parameter.
DROP PROCEDURE IF EXISTS ipos_buch_preislagenkorrektur;
DELIMITER //
CREATE PROCEDURE ipos_buch_preislagenkorrektur(
  IN KeyAgru INT,
  IN KeyAaus TINYINT UNSIGNED)
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_preislagenkorrektur', CONCAT_WS(';',
      CONCAT('KeyAgru=', IFNULL(KeyAgru, '')),
      CONCAT('KeyAaus=', IFNULL(KeyAaus, ''))));
END //
DELIMITER ;
