-- SQL Server stand-in: the procedure ipos_buch_zugangabgang writes one journal row a call with the value of each
-- parameter.
DROP PROCEDURE IF EXISTS ipos_buch_zugangabgang;
DELIMITER //
CREATE PROCEDURE ipos_buch_zugangabgang(
  IN Mandant TINYINT UNSIGNED,
  IN Editor SMALLINT,
  IN KeyAgru INT,
  IN KeyAaus TINYINT UNSIGNED,
  IN KeyFili INT,
  IN Buchart TINYINT UNSIGNED,
  IN Sortiment VARCHAR(255),
  IN Memo VARCHAR(255),
  IN Buchdatum DATETIME,
  IN DjLieferschein TINYINT UNSIGNED,
  IN Bridge BOOLEAN,
  IN Buchgrund INT)
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_zugangabgang', CONCAT_WS(';',
      CONCAT('Mandant=', IFNULL(Mandant, '')),
      CONCAT('Editor=', IFNULL(Editor, '')),
      CONCAT('KeyAgru=', IFNULL(KeyAgru, '')),
      CONCAT('KeyAaus=', IFNULL(KeyAaus, '')),
      CONCAT('KeyFili=', IFNULL(KeyFili, '')),
      CONCAT('Buchart=', IFNULL(Buchart, '')),
      CONCAT('Sortiment=', IFNULL(Sortiment, '')),
      CONCAT('Memo=', IFNULL(Memo, '')),
      CONCAT('Buchdatum=', IFNULL(Buchdatum, '')),
      CONCAT('DjLieferschein=', IFNULL(DjLieferschein, '')),
      CONCAT('Bridge=', IFNULL(Bridge, '')),
      CONCAT('Buchgrund=', IFNULL(Buchgrund, ''))));
END //
DELIMITER ;
