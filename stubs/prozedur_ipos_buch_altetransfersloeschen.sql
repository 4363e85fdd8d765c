-- SQL Server stand-in: the procedure ipos_buch_altetransfersloeschen writes one journal row a call; it takes no
-- parameters.
DROP PROCEDURE IF EXISTS ipos_buch_altetransfersloeschen;
DELIMITER //
CREATE PROCEDURE ipos_buch_altetransfersloeschen()
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_altetransfersloeschen', '');
END //
DELIMITER ;
