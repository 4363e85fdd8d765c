-- SQL Server stand-in: the procedure SWR_Buche_Filialverschiebung_fuer_LagerRetouren writes one journal row a call with the value of
-- each parameter, then one journal row a position of the table named by @vcTableName (its columns,
-- after "Aufruf=<journal id of the call>"), and answers with one row a position: KeyRvwp, the id of
-- the position's journal row.
DROP PROCEDURE IF EXISTS SWR_Buche_Filialverschiebung_fuer_LagerRetouren;
DELIMITER //
CREATE PROCEDURE SWR_Buche_Filialverschiebung_fuer_LagerRetouren(
  IN viMandant INT,
  IN viEditor INT,
  IN vcTableName VARCHAR(255),
  IN viKeyLief INT,
  IN vlKundeHatErsatz BOOLEAN,
  IN vcBemerkung VARCHAR(255),
  IN viKuerzelWo INT,
  IN viKuerzelGrund INT,
  IN viKuerzelWunsch INT,
  IN vnEkNetto DECIMAL(18,4),
  IN vnEkBrutto DECIMAL(18,4),
  IN vnEkKosten DECIMAL(18,4),
  IN vnVkIstBrutto DECIMAL(18,4),
  IN vlVertrauenslimit BOOLEAN,
  IN vlBestandReduzieren BOOLEAN,
  IN viKeyFiliBestand INT,
  IN vcVersandart VARCHAR(255),
  IN vnVersandkosten DECIMAL(18,4),
  IN vcLieferscheinNr VARCHAR(255),
  IN vcRechnungsNr VARCHAR(255),
  IN vcErsatztext VARCHAR(255),
  IN vnSonstiges1 DECIMAL(18,4),
  IN vnSonstiges2 DECIMAL(18,4),
  IN vdWeDatum DATETIME,
  IN vdAnlagedatum DATETIME,
  IN vdErledigungsdatum DATETIME,
  IN vlIstRetoure BOOLEAN,
  IN vlIstReklamation BOOLEAN)
BEGIN
  INSERT INTO journal (journal_prozedur, journal_parameter)
  VALUES ('SWR_Buche_Filialverschiebung_fuer_LagerRetouren', CONCAT_WS(';',
      CONCAT('viMandant=', IFNULL(viMandant, '')),
      CONCAT('viEditor=', IFNULL(viEditor, '')),
      CONCAT('vcTableName=', IFNULL(vcTableName, '')),
      CONCAT('viKeyLief=', IFNULL(viKeyLief, '')),
      CONCAT('vlKundeHatErsatz=', IFNULL(vlKundeHatErsatz, '')),
      CONCAT('vcBemerkung=', IFNULL(vcBemerkung, '')),
      CONCAT('viKuerzelWo=', IFNULL(viKuerzelWo, '')),
      CONCAT('viKuerzelGrund=', IFNULL(viKuerzelGrund, '')),
      CONCAT('viKuerzelWunsch=', IFNULL(viKuerzelWunsch, '')),
      CONCAT('vnEkNetto=', IFNULL(vnEkNetto, '')),
      CONCAT('vnEkBrutto=', IFNULL(vnEkBrutto, '')),
      CONCAT('vnEkKosten=', IFNULL(vnEkKosten, '')),
      CONCAT('vnVkIstBrutto=', IFNULL(vnVkIstBrutto, '')),
      CONCAT('vlVertrauenslimit=', IFNULL(vlVertrauenslimit, '')),
      CONCAT('vlBestandReduzieren=', IFNULL(vlBestandReduzieren, '')),
      CONCAT('viKeyFiliBestand=', IFNULL(viKeyFiliBestand, '')),
      CONCAT('vcVersandart=', IFNULL(vcVersandart, '')),
      CONCAT('vnVersandkosten=', IFNULL(vnVersandkosten, '')),
      CONCAT('vcLieferscheinNr=', IFNULL(vcLieferscheinNr, '')),
      CONCAT('vcRechnungsNr=', IFNULL(vcRechnungsNr, '')),
      CONCAT('vcErsatztext=', IFNULL(vcErsatztext, '')),
      CONCAT('vnSonstiges1=', IFNULL(vnSonstiges1, '')),
      CONCAT('vnSonstiges2=', IFNULL(vnSonstiges2, '')),
      CONCAT('vdWeDatum=', IFNULL(vdWeDatum, '')),
      CONCAT('vdAnlagedatum=', IFNULL(vdAnlagedatum, '')),
      CONCAT('vdErledigungsdatum=', IFNULL(vdErledigungsdatum, '')),
      CONCAT('vlIstRetoure=', IFNULL(vlIstRetoure, '')),
      CONCAT('vlIstReklamation=', IFNULL(vlIstReklamation, ''))));
  SET @aufruf = LAST_INSERT_ID();
  SET @positionen = CONCAT('INSERT INTO journal (journal_prozedur, journal_parameter) ',
    'SELECT ''SWR_Buche_Filialverschiebung_fuer_LagerRetouren'', CONCAT_WS('';'', CONCAT(''Aufruf='', ', @aufruf, '), CONCAT(''Mandant='', IFNULL(Mandant, '''')), CONCAT(''VonKeyFili='', IFNULL(VonKeyFili, '''')), CONCAT(''AnKeyFili='', IFNULL(AnKeyFili, '''')), CONCAT(''KeyAgru='', IFNULL(KeyAgru, '''')), CONCAT(''KeyAaus='', IFNULL(KeyAaus, '''')), CONCAT(''PosRef='', IFNULL(PosRef, '''')), CONCAT(''Menge='', IFNULL(Menge, '''')), CONCAT(''Buchungsdatum='', IFNULL(Buchungsdatum, '''')), CONCAT(''KeyPers='', IFNULL(KeyPers, ''''))) ',
    'FROM ', REPLACE(REPLACE(vcTableName, '[', '`'), ']', '`'), ' ORDER BY VonKeyFili, PosRef');
  PREPARE positionen FROM @positionen;
  EXECUTE positionen;
  DEALLOCATE PREPARE positionen;
  SELECT journal_id AS KeyRvwp FROM journal
   WHERE journal_prozedur = 'SWR_Buche_Filialverschiebung_fuer_LagerRetouren' AND journal_parameter LIKE CONCAT('Aufruf=', @aufruf, ';%')
   ORDER BY journal_id;
END //
DELIMITER ;
