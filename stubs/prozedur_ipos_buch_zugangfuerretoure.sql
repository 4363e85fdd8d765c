-- SQL Server stand-in: the procedure ipos_buch_zugangfuerretoure books the receipt of one return
-- (KeyRetoure): it writes one journal row a call with the value of each parameter and gives back
-- the key of the booked return in KeyGebuchteRetoure, the id of that journal row.
DROP PROCEDURE IF EXISTS ipos_buch_zugangfuerretoure;
DELIMITER //
CREATE PROCEDURE ipos_buch_zugangfuerretoure(
  IN BuchDatum DATETIME,
  IN Gutschrift BOOLEAN,
  IN Lieferantenantwort VARCHAR(255),
  IN KeyFiliBestand INT,
  IN BestandGebucht BOOLEAN,
  IN Kundeinformiert BOOLEAN,
  IN KeyRetoure INT,
  OUT KeyGebuchteRetoure INT)
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_zugangfuerretoure', CONCAT_WS(';',
      CONCAT('BuchDatum=', IFNULL(BuchDatum, '')),
      CONCAT('Gutschrift=', IFNULL(Gutschrift, '')),
      CONCAT('Lieferantenantwort=', IFNULL(Lieferantenantwort, '')),
      CONCAT('KeyFiliBestand=', IFNULL(KeyFiliBestand, '')),
      CONCAT('BestandGebucht=', IFNULL(BestandGebucht, '')),
      CONCAT('Kundeinformiert=', IFNULL(Kundeinformiert, '')),
      CONCAT('KeyRetoure=', IFNULL(KeyRetoure, ''))));
  SET KeyGebuchteRetoure = LAST_INSERT_ID();
END //
DELIMITER ;
