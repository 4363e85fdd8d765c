-- SQL Server stand-in: the procedure ipos_buch_verteilung_ohne_transferkonto (distribution: the goods
-- movements stored in dbo.wabe under PcName booked directly) writes one journal row a call with the
-- value of each parameter.
DROP PROCEDURE IF EXISTS ipos_buch_verteilung_ohne_transferkonto;
DELIMITER //
CREATE PROCEDURE ipos_buch_verteilung_ohne_transferkonto(
  IN PcName VARCHAR(255),
  IN Lieferschein TINYINT UNSIGNED,
  IN NegativerBestandErlaubt BOOLEAN)
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_verteilung_ohne_transferkonto', CONCAT_WS(';',
      CONCAT('PcName=', IFNULL(PcName, '')),
      CONCAT('Lieferschein=', IFNULL(Lieferschein, '')),
      CONCAT('NegativerBestandErlaubt=', IFNULL(NegativerBestandErlaubt, ''))));
END //
DELIMITER ;
