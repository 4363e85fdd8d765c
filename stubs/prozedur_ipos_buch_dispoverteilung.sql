-- SQL Server stand-in: the procedure ipos_buch_dispoverteilung writes one journal row a call with the value of each
-- parameter.
DROP PROCEDURE IF EXISTS ipos_buch_dispoverteilung;
DELIMITER //
CREATE PROCEDURE ipos_buch_dispoverteilung(
  IN VonKeyFiliale INT,
  IN AnKeyFiliale INT,
  IN KeyAgru INT,
  IN KeyAaus TINYINT UNSIGNED,
  IN Sortiment VARCHAR(255),
  IN Buchungsdatum DATETIME,
  IN Lieferschein TINYINT UNSIGNED)
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_dispoverteilung', CONCAT_WS(';',
      CONCAT('VonKeyFiliale=', IFNULL(VonKeyFiliale, '')),
      CONCAT('AnKeyFiliale=', IFNULL(AnKeyFiliale, '')),
      CONCAT('KeyAgru=', IFNULL(KeyAgru, '')),
      CONCAT('KeyAaus=', IFNULL(KeyAaus, '')),
      CONCAT('Sortiment=', IFNULL(Sortiment, '')),
      CONCAT('Buchungsdatum=', IFNULL(Buchungsdatum, '')),
      CONCAT('Lieferschein=', IFNULL(Lieferschein, ''))));
END //
DELIMITER ;
