/*
 * Maps the wabe table to Wabe objects for the generic DatenMapper base. A row is identified by PC
 * name, reference and mandant: the single-row select, update and delete address it by these three
 * columns, and _PruefeSchluesselFelder rejects elements where any of them is missing. The save
 * parameter list supplies all fifteen columns named by insert and update, while the delete list
 * holds only the three keys. Rows read back are marked Gespeichert, and validation messages come
 * from WabePruefung.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
  public class WabeMapper : Datenzugriff.DatenMapper<Wabe>, IWabeMapper
  {
    #region Abstrakte Methoden
    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      // The short list reads only the mandant column, limited to the current mandant.
      _SqlSelectKurzliste = "SELECT wabe_mandant FROM dbo.wabe WHERE wabe_mandant = @Mandant";
    }

    protected override void _DefiniereGenerierteSqlStatements()
    {
      // Both list selects and the filter delete bind @Mandant, while the single-row statements use
      // @WabeMandant from the element's parameters.
      _SqlSelectAlle = "SELECT * FROM dbo.wabe WHERE wabe_mandant = @Mandant";

      _SqlSelectEinen = @"SELECT * FROM wabe WHERE wabe_PCName = @WabePCName   AND wabe_Referenz = @WabeReferenz   AND wabe_mandant = @WabeMandant";

      _SqlDelete = @"DELETE FROM wabe WHERE wabe_PCName = @WabePCName   AND wabe_Referenz = @WabeReferenz   AND wabe_mandant = @WabeMandant";

      // Key columns appear only in the WHERE clause, so an update cannot change PC name, reference
      // or mandant; every other column is overwritten.
      _SqlUpdate = @" UPDATE wabe    SET wabe_von_key_Fili = @WabeVonKeyFili,        wabe_an_key_fili = @WabeAnKeyFili,        wabe_key_agru = @WabeKeyAgru,        wabe_key_aaus = @WabeKeyAaus,        wabe_pos_ref = @WabePosRef,        wabe_menge = @WabeMenge,        wabe_budat = @WabeBudat,        wabe_Status = @WabeStatus,        wabe_buchung_OK = @WabeBuchungOK,        wabe_Key_Pers = @WabeKeyPers,        wabe_bebw_nummer = @WabeBebwNummer,        wabe_bkor_nummer = @WabeBkorNummer WHERE wabe_PCName = @WabePCName   AND wabe_Referenz = @WabeReferenz   AND wabe_mandant = @WabeMandant";

      _SqlInsert = @"INSERT wabe (wabe_PCName, wabe_Referenz, wabe_mandant, wabe_von_key_Fili,   wabe_an_key_fili, wabe_key_agru, wabe_key_aaus, wabe_pos_ref,   wabe_menge, wabe_budat, wabe_Status, wabe_buchung_OK,   wabe_Key_Pers, wabe_bebw_nummer, wabe_bkor_nummer) VALUES (@WabePCName, @WabeReferenz, @WabeMandant, @WabeVonKeyFili,   @WabeAnKeyFili, @WabeKeyAgru, @WabeKeyAaus, @WabePosRef,   @WabeMenge, @WabeBudat, @WabeStatus, @WabeBuchungOK,   @WabeKeyPers, @WabeBebwNummer, @WabeBkorNummer)";
      _SqlDeleteFuerFilter = "DELETE FROM wabe WHERE wabe_mandant = @Mandant";
    }

    protected override void _PruefeSchluesselFelder(Wabe element)
    {
              // A blank or whitespace-only PC name or reference, or a mandant of 0, throws an
              // ArgumentException without a message.
              if (String.IsNullOrWhiteSpace(element.wabe_pcname) || String.IsNullOrWhiteSpace(element.wabe_referenz) || element.wabe_mandant <= 0)
        throw new ArgumentException();
    }
    #endregion

    #region Abstrakte Methoden
    
    
    public override Wabe ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
        // Reads each column by its name as spelled in the SQL, mandant and pos_ref as byte and the
        // remaining optional fields as nullable types; Status Gespeichert marks the object as
        // already stored.
        return new Wabe
               {
                wabe_pcname       = _ErmittleWert<string>(datensatz,  "wabe_PCName"),
                wabe_referenz     = _ErmittleWert<string>(datensatz,  "wabe_Referenz"),
                wabe_mandant      = _ErmittleWert<byte>(datensatz,    "wabe_mandant"),
                wabe_von_key_fili = _ErmittleWert<int>(datensatz,  "wabe_von_key_Fili"),
                wabe_an_key_fili  = _ErmittleWert<int>(datensatz, "wabe_an_key_fili"),
                wabe_key_agru     = _ErmittleWert<int?>(datensatz,  "wabe_key_agru"),
                wabe_key_aaus     = _ErmittleWert<byte?>(datensatz,    "wabe_key_aaus"),
                wabe_pos_ref      = _ErmittleWert<byte>(datensatz,    "wabe_pos_ref"),
                wabe_menge        = _ErmittleWert<decimal?>(datensatz,  "wabe_menge"),
                wabe_budat        = _ErmittleWert<DateTime?>(datensatz, "wabe_budat"),
                wabe_status       = _ErmittleWert<decimal?>(datensatz,  "wabe_Status"),
                wabe_buchung_ok   = _ErmittleWert<bool?>(datensatz,     "wabe_buchung_OK"),
                wabe_key_pers     = _ErmittleWert<int?>(datensatz,  "wabe_Key_Pers"),
                wabe_bebw_nummer  = _ErmittleWert<int?>(datensatz,  "wabe_bebw_nummer"),
                wabe_bkor_nummer  = _ErmittleWert<int?>(datensatz,  "wabe_bkor_nummer"),
                Status            = ElementStatus.Gespeichert
               };
    }

    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Wabe element)
    {
      // One parameter per column, fifteen in all, whose names match both _SqlInsert and
      // _SqlUpdate.
      return new IDataParameter[]
             {
              Abfragen.ErzeugeParameter("@WabePCName", element.wabe_pcname),
              Abfragen.ErzeugeParameter("@WabeReferenz", element.wabe_referenz),
              Abfragen.ErzeugeParameter("@WabeMandant", element.wabe_mandant),
              Abfragen.ErzeugeParameter("@WabeVonKeyFili", element.wabe_von_key_fili),
              Abfragen.ErzeugeParameter("@WabeAnKeyFili", element.wabe_an_key_fili),
              Abfragen.ErzeugeParameter("@WabeKeyAgru", element.wabe_key_agru),
              Abfragen.ErzeugeParameter("@WabeKeyAaus", element.wabe_key_aaus),
              Abfragen.ErzeugeParameter("@WabePosRef", element.wabe_pos_ref),
              Abfragen.ErzeugeParameter("@WabeMenge", element.wabe_menge),
              Abfragen.ErzeugeParameter("@WabeBudat", element.wabe_budat),
              Abfragen.ErzeugeParameter("@WabeStatus", element.wabe_status),
              Abfragen.ErzeugeParameter("@WabeBuchungOK", element.wabe_buchung_ok),
              Abfragen.ErzeugeParameter("@WabeKeyPers", element.wabe_key_pers),
              Abfragen.ErzeugeParameter("@WabeBebwNummer", element.wabe_bebw_nummer),
              Abfragen.ErzeugeParameter("@WabeBkorNummer", element.wabe_bkor_nummer),
             };
    }

    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Wabe element)
    {
      // Only the three key parameters, the same ones the WHERE clause of _SqlDelete binds.
      return new IDataParameter[]
             {
              Abfragen.ErzeugeParameter("@WabePCName", element.wabe_pcname),
              Abfragen.ErzeugeParameter("@WabeReferenz", element.wabe_referenz),
              Abfragen.ErzeugeParameter("@WabeMandant", element.wabe_mandant)
             };
    }

    protected override void _SetzeAktuelleFehlermeldungenFuer(Wabe element)
    {
      // Replaces the previous messages with those a new WabePruefung reports for this element.
      AktuelleFehlermeldungen = new WabePruefung().Pruefe(element);
    }


    #endregion

  }
}
