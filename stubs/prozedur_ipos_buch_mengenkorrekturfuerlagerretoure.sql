-- SQL Server stand-in: the procedure ipos_buch_mengenkorrekturfuerlagerretoure writes one journal row a call with the value of each
-- parameter.
DROP PROCEDURE IF EXISTS ipos_buch_mengenkorrekturfuerlagerretoure;
DELIMITER //
CREATE PROCEDURE ipos_buch_mengenkorrekturfuerlagerretoure(
  IN Mandant INT,
  IN Editor SMALLINT,
  IN Menge INT)
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_mengenkorrekturfuerlagerretoure', CONCAT_WS(';',
      CONCAT('Mandant=', IFNULL(Mandant, '')),
      CONCAT('Editor=', IFNULL(Editor, '')),
      CONCAT('Menge=', IFNULL(Menge, ''))));
END //
DELIMITER ;
