-- SQL Server stand-in: the procedure ipos_buch_verteilung_ohne_transferkonto (distribution: the goods
-- movements stored in dbo.wabe under PcName booked directly) writes one journal row a call with the
-- value of each parameter,
-- then one row per goods movement of PcName it books (target branch, article, size, quantity).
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
  INSERT INTO journal (journal_prozedur, journal_parameter)
  SELECT 'ipos_buch_verteilung_ohne_transferkonto', CONCAT_WS(';',
      CONCAT('PcName=', wabe_PCName),
      CONCAT('Referenz=', wabe_Referenz),
      CONCAT('KeyFiliAn=', wabe_an_key_fili),
      CONCAT('KeyAgru=', IFNULL(wabe_key_agru, '')),
      CONCAT('PosRef=', wabe_pos_ref),
      CONCAT('Menge=', IFNULL(wabe_menge, '')))
    FROM wabe WHERE wabe_PCName = PcName ORDER BY wabe_Referenz;
END //
DELIMITER ;
