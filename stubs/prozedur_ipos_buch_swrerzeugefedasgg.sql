-- SQL Server stand-in: the procedure ipos_buch_swrerzeugefedasgg writes one journal row a call with the value of each
-- parameter.
DROP PROCEDURE IF EXISTS ipos_buch_swrerzeugefedasgg;
DELIMITER //
CREATE PROCEDURE ipos_buch_swrerzeugefedasgg(
  IN FedasGg VARCHAR(255),
  IN FedasRefGg VARCHAR(255),
  IN Herkunft VARCHAR(255))
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_swrerzeugefedasgg', CONCAT_WS(';',
      CONCAT('FedasGg=', IFNULL(FedasGg, '')),
      CONCAT('FedasRefGg=', IFNULL(FedasRefGg, '')),
      CONCAT('Herkunft=', IFNULL(Herkunft, ''))));
END //
DELIMITER ;
