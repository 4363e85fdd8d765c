-- SQL Server stand-in: the procedure ipos_buch_filialverschiebung_ohne_transferkonto writes one journal row a call with the value of each
-- parameter.
DROP PROCEDURE IF EXISTS ipos_buch_filialverschiebung_ohne_transferkonto;
DELIMITER //
CREATE PROCEDURE ipos_buch_filialverschiebung_ohne_transferkonto(
  IN PcName VARCHAR(255),
  IN Lieferschein TINYINT UNSIGNED,
  IN NegativerBestandErlaubt BOOLEAN,
  IN VonKeyFiliale INT,
  IN AnKeyFiliale INT,
  IN Buchungsdatum DATETIME,
  IN KeyAgru INT,
  IN KeyAaus TINYINT UNSIGNED,
  IN Menge INT,
  IN PosRef TINYINT UNSIGNED)
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_filialverschiebung_ohne_transferkonto', CONCAT_WS(';',
      CONCAT('PcName=', IFNULL(PcName, '')),
      CONCAT('Lieferschein=', IFNULL(Lieferschein, '')),
      CONCAT('NegativerBestandErlaubt=', IFNULL(NegativerBestandErlaubt, '')),
      CONCAT('VonKeyFiliale=', IFNULL(VonKeyFiliale, '')),
      CONCAT('AnKeyFiliale=', IFNULL(AnKeyFiliale, '')),
      CONCAT('Buchungsdatum=', IFNULL(Buchungsdatum, '')),
      CONCAT('KeyAgru=', IFNULL(KeyAgru, '')),
      CONCAT('KeyAaus=', IFNULL(KeyAaus, '')),
      CONCAT('Menge=', IFNULL(Menge, '')),
      CONCAT('PosRef=', IFNULL(PosRef, ''))));
END //
DELIMITER ;
