-- SQL Server stand-in: the procedure ipos_buch_wareneingangstorno writes one journal row a call with the value of each
-- parameter.
DROP PROCEDURE IF EXISTS ipos_buch_wareneingangstorno;
DELIMITER //
CREATE PROCEDURE ipos_buch_wareneingangstorno(
  IN Mandant TINYINT UNSIGNED,
  IN Editor INT,
  IN KeyAgru INT,
  IN KeyAaus TINYINT UNSIGNED,
  IN KeyFili INT,
  IN Sortiment VARCHAR(255),
  IN DjLieferschein TINYINT UNSIGNED,
  IN BkorReferenz VARCHAR(255),
  IN KeyPers INT)
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_wareneingangstorno', CONCAT_WS(';',
      CONCAT('Mandant=', IFNULL(Mandant, '')),
      CONCAT('Editor=', IFNULL(Editor, '')),
      CONCAT('KeyAgru=', IFNULL(KeyAgru, '')),
      CONCAT('KeyAaus=', IFNULL(KeyAaus, '')),
      CONCAT('KeyFili=', IFNULL(KeyFili, '')),
      CONCAT('Sortiment=', IFNULL(Sortiment, '')),
      CONCAT('DjLieferschein=', IFNULL(DjLieferschein, '')),
      CONCAT('BkorReferenz=', IFNULL(BkorReferenz, '')),
      CONCAT('KeyPers=', IFNULL(KeyPers, ''))));
END //
DELIMITER ;
