-- SQL Server stand-in: the procedure ipos_buch_transfereingangstorno writes one journal row a call with the value of each
-- parameter.
DROP PROCEDURE IF EXISTS ipos_buch_transfereingangstorno;
DELIMITER //
CREATE PROCEDURE ipos_buch_transfereingangstorno(
  IN PcName VARCHAR(255),
  IN Lieferschein TINYINT UNSIGNED,
  IN NegativerBestandErlaubt TINYINT UNSIGNED,
  IN StornoalsRetouren TINYINT UNSIGNED,
  IN IstEmpfangStornoOhneTransferkonto BOOLEAN,
  IN KeyAgru INT,
  IN KeyAaus TINYINT UNSIGNED,
  IN VonKeyFiliale INT,
  IN AnKeyFiliale INT,
  IN ArtikelLieferscheinnummer VARCHAR(255),
  IN PosRef TINYINT UNSIGNED,
  IN BkorNummer INT,
  IN BkorBeBwNr INT,
  IN Menge INT,
  IN KeyPers INT,
  IN Buchungsdatum DATETIME)
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('ipos_buch_transfereingangstorno', CONCAT_WS(';',
      CONCAT('PcName=', IFNULL(PcName, '')),
      CONCAT('Lieferschein=', IFNULL(Lieferschein, '')),
      CONCAT('NegativerBestandErlaubt=', IFNULL(NegativerBestandErlaubt, '')),
      CONCAT('StornoalsRetouren=', IFNULL(StornoalsRetouren, '')),
      CONCAT('IstEmpfangStornoOhneTransferkonto=', IFNULL(IstEmpfangStornoOhneTransferkonto, '')),
      CONCAT('KeyAgru=', IFNULL(KeyAgru, '')),
      CONCAT('KeyAaus=', IFNULL(KeyAaus, '')),
      CONCAT('VonKeyFiliale=', IFNULL(VonKeyFiliale, '')),
      CONCAT('AnKeyFiliale=', IFNULL(AnKeyFiliale, '')),
      CONCAT('ArtikelLieferscheinnummer=', IFNULL(ArtikelLieferscheinnummer, '')),
      CONCAT('PosRef=', IFNULL(PosRef, '')),
      CONCAT('BkorNummer=', IFNULL(BkorNummer, '')),
      CONCAT('BkorBeBwNr=', IFNULL(BkorBeBwNr, '')),
      CONCAT('Menge=', IFNULL(Menge, '')),
      CONCAT('KeyPers=', IFNULL(KeyPers, '')),
      CONCAT('Buchungsdatum=', IFNULL(Buchungsdatum, ''))));
END //
DELIMITER ;
