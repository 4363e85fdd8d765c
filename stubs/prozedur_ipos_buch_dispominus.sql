-- SQL Server stand-in: the procedure ipos_buch_dispominus writes one journal row a call with the value of each
-- parameter. The executor calls it once a position: the order decrease's values, then the position's.
DROP PROCEDURE IF EXISTS ipos_buch_dispominus;
DELIMITER //
CREATE PROCEDURE ipos_buch_dispominus(
  IN KeyAgru INT,
  IN KeyAaus TINYINT UNSIGNED,
  IN KeyFili INT,
  IN Memo VARCHAR(255),
  IN Buchungsdatum DATETIME,
  IN Laptopimport BOOLEAN,
  IN FsName VARCHAR(255),
  IN FsNummer TINYINT UNSIGNED,
  IN FsAnzahl INT,
  IN FsEan VARCHAR(255),
  IN PosRef TINYINT UNSIGNED,
  IN Menge DECIMAL(18,4),
  IN Bestellnummer INT,
  IN LaufendeNummer SMALLINT,
  IN Referenz VARCHAR(255))
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_dispominus', CONCAT_WS(';',
      CONCAT('KeyAgru=', IFNULL(KeyAgru, '')),
      CONCAT('KeyAaus=', IFNULL(KeyAaus, '')),
      CONCAT('KeyFili=', IFNULL(KeyFili, '')),
      CONCAT('Memo=', IFNULL(Memo, '')),
      CONCAT('Buchungsdatum=', IFNULL(Buchungsdatum, '')),
      CONCAT('Laptopimport=', IFNULL(Laptopimport, '')),
      CONCAT('FsName=', IFNULL(FsName, '')),
      CONCAT('FsNummer=', IFNULL(FsNummer, '')),
      CONCAT('FsAnzahl=', IFNULL(FsAnzahl, '')),
      CONCAT('FsEan=', IFNULL(FsEan, '')),
      CONCAT('PosRef=', IFNULL(PosRef, '')),
      CONCAT('Menge=', IFNULL(Menge, '')),
      CONCAT('Bestellnummer=', IFNULL(Bestellnummer, '')),
      CONCAT('LaufendeNummer=', IFNULL(LaufendeNummer, '')),
      CONCAT('Referenz=', IFNULL(Referenz, ''))));
END //
DELIMITER ;
