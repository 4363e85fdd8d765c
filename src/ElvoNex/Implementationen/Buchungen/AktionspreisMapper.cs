/*
 * Loads promotional prices for one client, keyAgru and keyAaus by running a single SELECT and
 * mapping each row to an Aktionspreis. The statement is built in
 * _DefiniereZusaetzlicheSqlStatements, and LadeAktionspreise runs it with @Mandant, @KeyAgru and
 * @KeyAaus.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;

namespace ElvoNex.Implementationen.Buchungen {
  using Datenzugriff;
  using global::GlobaleDefinitionen;

  public class AktionspreisMapper : DatenMapper<Aktionspreis>, IAktionspreisMapper {
    #region Felder
    private string _SqlSelectAktionspreise;
    #endregion
    #region implementierte abstrakte Methoden
    public ObservableCollection<Aktionspreis> LadeAktionspreise(ServerParameter serverParameter, int keyAgru, byte keyAaus) {
      var parameter = new[] {
        Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
        Abfragen.ErzeugeParameter("@KeyAgru", keyAgru),
        Abfragen.ErzeugeParameter("@KeyAaus", keyAaus)
      };
      return _FuehreSqlStatementAus(serverParameter, parameter, _SqlSelectAktionspreise);
    }

    public override Aktionspreis ErzeugeDatenObjektAus(IDataRecord datensatz) {
      return new Aktionspreis {
        pmak_bez = _ErmittleWert<string>(datensatz, "pmak_bez"),
        grps_groesse = _ErmittleWert<string>(datensatz, "grps_groesse"),
        pmak_bis = _ErmittleWert<DateTime>(datensatz, "pmak_bis"),
        pmak_von = _ErmittleWert<DateTime>(datensatz, "pmak_von"),
        pmak_filialen = _ErmittleWert<string>(datensatz, "pmak_filialen"),
        pmak_nummer = _ErmittleWert<int>(datensatz, "pmak_nummer"),
        pmap_vk_neu = _ErmittleWert<decimal>(datensatz, "pmap_vk_neu")
      };
    }

    protected override void _DefiniereZusaetzlicheSqlStatements() {
      // Returns only promotions whose pmak_bis is not earlier than now, and only rows where
      // neither the promotion nor the price line has a deletion date. Although pmak is LEFT
      // JOINed, the WHERE tests on pmak columns drop price lines without a matching promotion.
      // pmap_pos_ref stays in the select list because SQL Server requires ORDER BY columns to be
      // selected with DISTINCT, which also keeps rows for different positions apart.
      _SqlSelectAktionspreise = @"
SELECT DISTINCT pmak_nummer, pmak_bez, pmak_von, pmak_bis, grps_groesse, pmap_vk_neu, pmak_filialen, pmap_pos_ref
FROM dbo.pmap 
	LEFT JOIN dbo.pmak ON pmak_mandant = @Mandant AND pmak_key_pmak = pmap_key_pmak 
	LEFT JOIN dbo.fili ON fili_mandant = @Mandant AND fili_key_fili = pmap_key_fili 
	LEFT JOIN dbo.agru ON agru_mandant = @Mandant AND agru_key_agru = pmap_key_agru
	LEFT JOIN dbo.grps ON grps_mandant = @Mandant AND grps_gg = agru_gg AND grps_pos_ref = pmap_pos_ref
  WHERE pmap_key_agru = @KeyAgru 
    AND pmap_key_aaus = @KeyAaus 
    AND pmak_mandant = @Mandant
	AND pmak_bis >= GETDATE()
	AND pmak_deldat IS NULL 
	AND pmap_deldat IS NULL 
ORDER BY pmak_von, pmak_nummer, pmap_pos_ref";
    }

    /// <summary>
    /// No key check and no generated statements are needed here, because this mapper only runs its
    /// own SELECT.
    /// </summary>
    protected override void _PruefeSchluesselFelder(Aktionspreis element) { }
    protected override void _DefiniereGenerierteSqlStatements() { }
    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Aktionspreis element) {
      throw new NotImplementedException();
    }
    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Aktionspreis element) {
      throw new NotImplementedException();
    }
    #endregion
  }
}
