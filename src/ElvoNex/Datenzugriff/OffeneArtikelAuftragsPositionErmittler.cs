/*
 * Reads open purchase order lines for one client, keyAgru and keyAaus from the joined BPAR, BKOP
 * and BPAG tables, and maps each row to an OffeneArtikelAuftragsPosition. Both SQL texts are built
 * in _DefiniereGenerierteSqlStatements and kept in fields. HoleOffeneDispos runs the first text
 * unchanged. HoleOffeneDisposFuerWareneingang first fills a placeholder in the second text,
 * depending on bestNr. Both run through _FuehreSqlStatementAus, and ErzeugeDatenObjektAus turns
 * each returned row into an object.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ElvoNex.Datenzugriff {
  using global::GlobaleDefinitionen;

  public class OffeneArtikelAuftragsPositionErmittler: DatenMapper<OffeneArtikelAuftragsPosition>, IOffeneArtikelAuftragsPositionErmittler {
    #region Felder
    /// <summary>
    /// Filled by _DefiniereGenerierteSqlStatements and read by HoleOffeneDispos. It selects lines
    /// whose ordered quantity exceeds the received quantity and whose BPAR_STATUSWE is below 3, and
    /// it reports Menge as the full ordered quantity.
    /// </summary>
    private string _SelectOffeneDispos;
    /// <summary>
    /// Template for the goods-receipt query. It still holds the &lt;&lt;PlatzhalterBestNr&gt;&gt;
    /// marker, so it only runs after _ErzeugeParameterUndPasseStatementAn has replaced that marker.
    /// </summary>
    private string _SelectWareneingangOffeneDispos;
    #endregion
    #region öffentliche Methoden
    /// <summary>
    /// Maps one row by column name. Both queries alias their quantity to Menge, so the property
    /// holds the ordered quantity for HoleOffeneDispos and the outstanding quantity for the
    /// goods-receipt query. KEYVERT and KEYAKEZ are selected only by the goods-receipt query.
    /// </summary>
    public override OffeneArtikelAuftragsPosition ErzeugeDatenObjektAus(IDataRecord datensatz) {
      return new OffeneArtikelAuftragsPosition {
        BestNr = _ErmittleWert<Int32>(datensatz, "BPAR_BESTNR"),
        LfdNr = _ErmittleWert<Int16>(datensatz, "BPAR_LFD_NR"),
        KeyFili = _ErmittleWert<Int32>(datensatz, "BPAG_KEY_FILI"),
        PosRef = _ErmittleWert<byte>(datensatz, "BPAG_POS_REF"),
        Menge = _ErmittleWert<Decimal>(datensatz, "Menge"),
        EkNetto = _ErmittleWert<Decimal>(datensatz, "BPAG_EK"),
        EkBrutto = _ErmittleWert<Decimal>(datensatz, "BPAG_EK_BRUTTO"),
        EkKosten = _ErmittleWert<Decimal>(datensatz, "BPAG_EK_KOSTEN"),
        Liefertermin = _ErmittleWert<DateTime>(datensatz, "BPAG_LIEFZEIT"),
        EigeneAuftragsNr = _ErmittleWert<string>(datensatz, "BKOP_AUFTRAGSNR"),
        LieferantenAuftragsnummer = _ErmittleWert<string>(datensatz, "BKOP_AUFTRAG_LIEF"),
        KeyVert = _ErmittleWert<int>(datensatz, "KEYVERT"),
        KeyAkez = _ErmittleWert<int>(datensatz, "KEYAKEZ")
      };
    }
    #endregion
    #region abstrakte Methoden
    protected override void _DefiniereGenerierteSqlStatements() {
      #region _SelectOffeneDispos
      // DISTINCT folds duplicate rows produced by the joins, and the ORDER BY columns are in the
      // select list, as SQL Server requires with DISTINCT. Example: a line with 10 ordered and 4
      // received passes the filter, and Menge is 10.
      _SelectOffeneDispos = @"
 SELECT DISTINCT BPAR_BESTNR, 
		BPAR_LFD_NR, BPAG_KEY_FILI, BPAG_POS_REF, 
		BKOP_AUFTRAGSNR, BKOP_AUFTRAG_LIEF, BPAG_LIEFZEIT,
		BPAG_MENGE AS Menge, BPAG_EK, BPAG_EK_BRUTTO, BPAG_EK_KOSTEN
  FROM DBO.BPAR 
  INNER JOIN DBO.BKOP
    ON BPAR_BESTNR  = BKOP_BESTNR 
   AND BPAR_MANDANT = BKOP_MANDANT
  INNER JOIN DBO.BPAG 
    ON BPAR_BESTNR   = BPAG_BESTNR 
   AND BPAR_MANDANT  = BPAG_MANDANT
   AND BPAR_LFD_NR   = BPAG_LFD_NR
   AND BPAR_KEY_AGRU = BPAG_KEY_AGRU
   AND BPAR_KEY_AAUS = BPAG_KEY_AAUS
 WHERE BPAR_STATUSWE < 3
   AND BPAR_MANDANT  = @Mandant  
   AND BPAR_KEY_AGRU = @KeyAgru
   AND BPAR_KEY_AAUS = @KeyAaus
   AND BPAG_MENGE - BPAG_EING_MENGE > 0
 ORDER BY BKOP_AUFTRAGSNR, BPAR_LFD_NR";
      #endregion
      #region _SelectWareneingangOffeneDispos
      // Has no status filter and no DISTINCT, and reports Menge as the remaining quantity. A line
      // with 10 ordered and 4 received gives Menge 6, while 10 ordered and 10 received is dropped.
      // Rows are sorted by BPAG_KEY_FILI, BPAG_POS_REF and Liefertermin.
      _SelectWareneingangOffeneDispos = @"
 SELECT BPAR_BESTNR, BPAR_LFD_NR, BPAG_KEY_FILI, BPAG_POS_REF, 
		BKOP_AUFTRAGSNR, BKOP_AUFTRAG_LIEF, BPAG_LIEFZEIT,
		(BPAG_MENGE - BPAG_EING_MENGE) AS Menge, BPAG_EK, BPAG_EK_BRUTTO, BPAG_EK_KOSTEN, BPAG_KEY_VERT AS KEYVERT, BPAG_KEY_AKEZ AS KEYAKEZ
  FROM DBO.BPAR 
  INNER JOIN DBO.BKOP
    ON BPAR_BESTNR  = BKOP_BESTNR 
   AND BPAR_MANDANT = BKOP_MANDANT
  INNER JOIN DBO.BPAG 
    ON BPAR_BESTNR   = BPAG_BESTNR 
   AND BPAR_MANDANT  = BPAG_MANDANT
   AND BPAR_LFD_NR   = BPAG_LFD_NR
   AND BPAR_KEY_AGRU = BPAG_KEY_AGRU
   AND BPAR_KEY_AAUS = BPAG_KEY_AAUS
 WHERE BPAR_MANDANT  = @Mandant  
   AND BPAR_KEY_AGRU = @KeyAgru
   AND BPAR_KEY_AAUS = @KeyAaus
   <<PlatzhalterBestNr>>
   AND BPAG_MENGE - BPAG_EING_MENGE > 0
 ORDER BY BPAG_KEY_FILI, BPAG_POS_REF, BPAG_LIEFZEIT";
      #endregion
    }
    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(OffeneArtikelAuftragsPosition element) {
      throw new NotImplementedException();
    }
    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(OffeneArtikelAuftragsPosition element) {
      throw new NotImplementedException();
    }
    protected override void _PruefeSchluesselFelder(OffeneArtikelAuftragsPosition element) {
      throw new NotImplementedException();
    }
    #endregion
    #region öffentliche Methoden
    public IList<OffeneArtikelAuftragsPosition> HoleOffeneDispos
    (ServerParameter serverParameter, int keyAgru, byte keyAaus) {
      var parameter = _ErstelleParameter(serverParameter, keyAgru, keyAaus);
      return _FuehreSqlStatementAus(serverParameter, parameter, _SelectOffeneDispos);
    }

    public IList<OffeneArtikelAuftragsPosition> HoleOffeneDisposFuerWareneingang(ServerParameter serverParameter, int keyAgru, byte keyAaus, int bestNr) {
      string statement;
      var parameter = _ErzeugeParameterUndPasseStatementAn(serverParameter, keyAgru, keyAaus, bestNr, out statement);
      return _FuehreSqlStatementAus(serverParameter, parameter, statement);
    }

    private IDataParameter[] _ErzeugeParameterUndPasseStatementAn(ServerParameter serverParameter, int keyAgru, byte keyAaus, int bestNr, out string statement) {
      IDataParameter[] parameter;
      if (bestNr > 0) {
        parameter = _ErstelleParameter(serverParameter, keyAgru, keyAaus, bestNr);
        statement = _SelectWareneingangOffeneDispos.Replace("<<PlatzhalterBestNr>>", "AND BKOP_BESTNR = @BestNr");
      } else {
        parameter = _ErstelleParameter(serverParameter, keyAgru, keyAaus);
        statement = _SelectWareneingangOffeneDispos.Replace("<<PlatzhalterBestNr>>", string.Empty);
      }
      return parameter;
    }

    private IDataParameter[] _ErstelleParameter(ServerParameter serverParameter, int keyAgru, byte keyAaus, int bestNr) {
      return new[] {
        Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
        Abfragen.ErzeugeParameter("@KeyAgru", keyAgru),
        Abfragen.ErzeugeParameter("@KeyAaus", keyAaus),
        Abfragen.ErzeugeParameter("@BestNr", bestNr)
      };
    }

    private IDataParameter[] _ErstelleParameter(ServerParameter serverParameter, int keyAgru, byte keyAaus) {
      return new[] {
        Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
        Abfragen.ErzeugeParameter("@KeyAgru", keyAgru),
        Abfragen.ErzeugeParameter("@KeyAaus", keyAaus)
      };
    }
    #endregion
  }
}
