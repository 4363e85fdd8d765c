namespace ElvoNex.Implementationen.Buchungen
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Data;
  using System.Linq;
  using ElvoNex.Datenzugriff;
  using global::GlobaleDefinitionen;
  
  /// <summary>
  /// DatenMapper für das Datenobjekt Artikelpreise.
  /// </summary>
  public class ArtikelpreiseMapper : DatenMapper<Artikelpreise>, IArtikelpreiseMapper
  {
    /// <summary>
    /// One shared result object: every row read is added to its position list, so a query yields
    /// one object holding all rows.
    /// </summary>
    private Artikelpreise _Preise;
    private PreisPositionMapper _PreisPositionMapper;
    private string _SqlSelectBisDatum;
    private string _SqlSelectAlleMitHistorie;
    private string _SqlSelectAktuelleVerkaufsPreise;
    private string _SqlSelectZukuenftigePreisdatuemer;
    private string _SqlLoescheAlleZukuenftigenPreise;

    /// <summary>
    /// Liefert das aktuelle Datum ohne Uhrzeit.
    /// </summary>
    public Func<DateTime> AktuellesDatumOhneUhrzeit;

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="ArtikelpreiseMapper"/> Klasse.
    /// </summary>
    public ArtikelpreiseMapper() : this(new PreisPositionMapper())
    {
    }

    /// <summary>
    /// Initialisierung der Mapperglobalen Felder.
    /// </summary>
    protected sealed override void _Initialisiere()
    {
      // Reset before each query so positions from an earlier query are not carried over.
      _Preise = new Artikelpreise
                  {
                    Preise = new ObservableCollection<PreisPosition>()
                  };
    }

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="ArtikelpreiseMapper"/> Klasse.
    /// </summary>
    /// <param name="preisPositionMapper">Der Mapper, der für Preisposition-Objekte verwendet wird.</param>
    public ArtikelpreiseMapper(PreisPositionMapper preisPositionMapper)
    {
      _Initialisiere();
      _PreisPositionMapper = preisPositionMapper;
      // Held as a delegate so the "today" check can be replaced with a fixed date.
      AktuellesDatumOhneUhrzeit = _GibDasAktuelleDatumOhneUhrzeitZurueck;
    }

    /// <summary>
    /// Definiert die zusätzlichen Sql-Statements.
    /// </summary>
    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      // Strictly later than now, so a price starting today is not counted as future.
      _SqlSelectZukuenftigePreisdatuemer = @"
SELECT DISTINCT arek_ab 
  FROM dbo.arek
 WHERE arek_mandant  = @Mandant
   AND arek_key_agru = @KeyAgru
   AND arek_key_aaus = @KeyAaus
   AND arek_ab       > GETDATE()
";

      // The end date is one day before the next future start date. Example: next start on the 10th
      // gives an end date on the 9th; with no future price MIN is NULL.
      _SqlSelectBisDatum = @"
SELECT DATEADD(DAY, -1, MIN(arek_ab)) arek_bis
  FROM dbo.arek 
 WHERE arek_mandant  = @Mandant
   AND arek_key_agru = @KeyAgru
   AND arek_key_aaus = @KeyAaus
   AND arek_ab       > GETDATE()
";

      // Rows for the branch or for all branches (zero), at or above the requested tier and not
      // later than the price date. Sorting takes the latest start, then the branch row before the
      // general one, then the smallest matching tier.
      _SqlSelectAktuelleVerkaufsPreise = @"
SELECT TOP 1 *
  FROM dbo.arvk
 WHERE arvk_mandant   = @Mandant
   AND arvk_key_agru  = @KeyAgru
   AND arvk_key_aaus  = @KeyAaus
   AND (arvk_key_fili = @KeyFili
    OR arvk_key_fili  = 0)
   AND arvk_pos_ref  >= @PosRef
   AND arvk_ab       <= @PreisDatum
 ORDER BY arvk_ab DESC, arvk_key_fili DESC, arvk_pos_ref
";

      // First removes purchase prices starting after the deletion date, then every sales price
      // left without a purchase price on the same day and tier, so both tables stay paired.
      _SqlLoescheAlleZukuenftigenPreise = @"DELETE FROM dbo.arek
WHERE arek_mandant  = @Mandant
AND arek_key_agru = @KeyAgru
AND arek_key_aaus = @KeyAaus
AND arek_ab       > @LoeschDatum
DELETE FROM dbo.arvk
WHERE arvk_mandant  = @Mandant
AND arvk_key_agru = @KeyAgru
AND arvk_key_aaus = @KeyAaus
AND NOT EXISTS (SELECT arek_mandant FROM dbo.arek
WHERE arek_mandant  = arvk_mandant
AND arek_key_agru = arvk_key_agru
AND arek_key_aaus = arvk_key_aaus
AND arek_pos_ref  = arvk_pos_ref
AND DATEDIFF(DAY, arek_ab, arvk_ab) = 0)";
    }

    /// <summary>
    /// Definiert die generierten SQL-Statements.
    /// </summary>
    protected override void _DefiniereGenerierteSqlStatements()
    {
      // Purchase and sales rows are paired by tier and calendar day, ignoring the time. Only the
      // newest start date not after now is returned, i.e. the currently valid prices.
      _SqlSelectAlle = @"
SELECT *
  FROM dbo.arvk 
  JOIN dbo.arek 
    ON arek_mandant  = arvk_mandant
   AND arek_key_agru = arvk_key_agru
   AND arek_key_aaus = arvk_key_aaus
   AND arek_pos_ref  = arvk_pos_ref
   AND DATEDIFF(DAY, arek_ab, arvk_ab) = 0
 WHERE arvk_mandant  = @Mandant
   AND arvk_key_agru = @FP1
   AND arvk_key_aaus = @FP2
   AND DATEDIFF(DAY, arvk_ab, (SELECT MAX(arek_ab) 
                                 FROM dbo.arek 
                                WHERE arek_mandant  = arvk_mandant  
                                  AND arek_key_agru = arvk_key_agru
                                  AND arek_key_aaus = arvk_key_aaus 
                                  AND arek_ab <= GETDATE())) = 0
";

      _SqlSelectAlleMitHistorie = @"
SELECT *
  FROM dbo.arvk 
  JOIN dbo.arek 
    ON arek_mandant  = arvk_mandant
   AND arek_key_agru = arvk_key_agru
   AND arek_key_aaus = arvk_key_aaus
   AND arek_pos_ref  = arvk_pos_ref
   AND DATEDIFF(DAY, arek_ab, arvk_ab) = 0
 WHERE arvk_mandant  = @Mandant
   AND arvk_key_agru = @KeyAgru
   AND arvk_key_aaus = @KeyAaus
ORDER BY arek_ab DESC, arek_key_agru, arek_key_aaus, arek_pos_ref";
    }

    /// <summary>
    /// Initialisiert den Mapper über einen bestehenden Datenbankzugriff.
    /// </summary>
    /// <param name="dbZugriff">Der zu verwendende Datenbankzugriff.</param>
    public override void InitialisiereMapper(IDbZugriff dbZugriff)
    {
      if (_PreisPositionMapper == null)
      {
        _PreisPositionMapper = new PreisPositionMapper();
      }

      _PreisPositionMapper.InitialisiereMapper(dbZugriff);
      base.InitialisiereMapper(dbZugriff);
    }

    /// <summary>
    /// Holt alle Datumswerte von zukünftigen Preisen.
    /// </summary>
    /// <param name="serverparameter">Die momentanen Serverdaten</param>
    /// <param name="keyAgru">Die ausgewählte keyAgru</param>
    /// <param name="keyAaus">Die ausgewählte keyAaus</param>
    /// <returns>Liste von zukünftigen Datumswerten</returns>
    public IList<DateTime> HoleAlleDatumswerteVonZukuenftigenPreisen(ServerParameter serverparameter, int keyAgru, byte keyAaus)
    {
      var parameters = new[]
                         {
                           Abfragen.ErzeugeParameter("@Mandant", serverparameter.Mandant),
                           Abfragen.ErzeugeParameter("@KeyAgru", keyAgru),
                           Abfragen.ErzeugeParameter("@KeyAaus", keyAaus)
                         };

      // All rows go into one object, so the first result holds every future date.
      var artikelpreise = _FuehreSqlStatementAus(serverparameter, parameters, _SqlSelectZukuenftigePreisdatuemer).FirstOrDefault();

      if (artikelpreise == null || artikelpreise.Preise == null)
      {
        return new List<DateTime>();
      }

      return artikelpreise.Preise.Select(x => x.Ek.arek_ab).ToList();
    }

    /// <summary>
    /// Holt alle Preise eines Artikels.
    /// </summary>
    /// <param name="parameter">Die Serverparameter.</param>
    /// <param name="keyAgru">Der Schlüssel der Grunddaten.</param>
    /// <param name="keyAaus">Der Schlüssel der Ausführung.</param>
    /// <returns>Artikelpreise oder null</returns>
    public Artikelpreise LadeArtikelPreiseMitHistorie(ServerParameter parameter, int keyAgru, byte keyAaus)
    {
      var parameters = new[]
                         {
                           Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant),
                           Abfragen.ErzeugeParameter("@KeyAgru", keyAgru),
                           Abfragen.ErzeugeParameter("@KeyAaus", keyAaus)
                         };

      return _FuehreSqlStatementAus(parameter, parameters, _SqlSelectAlleMitHistorie).FirstOrDefault();
    }

    /// <summary>
    /// Speichert über den Datenbankzugriff das Datenobjekt mit allen Preisen.
    /// </summary>
    /// <param name="parameter">Die Serverparameter.</param>
    /// <param name="element">Das zu speichernde Objekt.</param>
    public override void Speichere(ServerParameter parameter, Artikelpreise element)
    {
      AktuelleFehlermeldungen = new FehlerObjekt();
      // Returns without saving when every position is unchanged; saving proceeds if at least one
      // position is new or changed.
      if (element.Preise.All(x => x.Ek.Status == ElementStatus.Unveraendert))
      {
        return;
      }

      // Deletion comes first so today's prices can be written again without duplicate keys.
      _LoescheAllePreiseDesArtikelsFuerDasAktuelleAbdatum(parameter, element);
      _SpeichereArtikelpreise(parameter, element);
    }

    /// <summary>
    /// Speichert jede einzelne Preisposition ab.
    /// </summary>
    /// <param name="parameter">Die Serverparameter.</param>
    /// <param name="element">Das zu speichernde Objekt.</param>
    private void _SpeichereArtikelpreise(ServerParameter parameter, Artikelpreise element)
    {
      foreach (var preisposition in element.Preise)
      {
        _PreisPositionMapper.Speichere(parameter, preisposition);
        // Errors of each position are collected; the loop continues after a failing position.
        if (_PreisPositionMapper.AktuelleFehlermeldungen != null)
        {
          AktuelleFehlermeldungen.AddRange(_PreisPositionMapper.AktuelleFehlermeldungen);
        }
      }
    }

    /// <summary>
    /// Führt das Sql-Statement aus, und ergänzt die benötigten Preisobjekte.
    /// </summary>
    /// <param name="serverParameter">Die Serverparameter.</param>
    /// <param name="parameters">Die beiden benötigten Parameter.</param>
    /// <param name="sqlSelect">Das SQL-Statement.</param>
    /// <returns>Die Preise des relevanten Artikels.</returns>
    protected override ObservableCollection<Artikelpreise> _FuehreSqlStatementAus(ServerParameter serverParameter, IDataParameter[] parameters, string sqlSelect)
    {
      // Every query starts from an empty result object, see _Initialisiere.
      _Initialisiere();
      return base._FuehreSqlStatementAus(serverParameter, parameters, sqlSelect);
    }

    /// <summary>
    /// Einlesen des AbfrageErgebnis in das Datenobjekt.
    /// </summary>
    /// <param name="datensatz">der benötigte DataRecord.</param>
    /// <returns>Das neue Datenobjekt.</returns>
    public override Artikelpreise ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
      _PreisPositionMapper.Abfragen = Abfragen;
      _PreisPositionMapper.InitialisiereServerParameter(_ServerParameter);
      // The same object is returned for every row, so the caller gets one entry per row, all
      // referring to the object with the full list.
      _Preise.Preise.Add(_PreisPositionMapper.ErzeugeDatenObjektAus(datensatz));
      return _Preise;
    }

    /// <summary>
    /// Liest den ersten, neusten BisDatum.
    /// </summary>
    /// <param name="serverParameter">Die Server-Parameter.</param>
    /// <param name="keyAgru">Der Grunddatenschlüssel.</param>
    /// <param name="keyAaus">Der Ausführungsschlüssel.</param>
    /// <returns>Das angegebene BisDatum.</returns>
    public DateTime? HoleBisDatum(ServerParameter serverParameter, int keyAgru, byte keyAaus)
    {
      var parameters = new[]
                         {
                           Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                           Abfragen.ErzeugeParameter("@KeyAgru", keyAgru),
                           Abfragen.ErzeugeParameter("@KeyAaus", keyAaus)
                         };

   

      return _FuehreSqlStatementFuerEinenWertAus(serverParameter, parameters, _SqlSelectBisDatum);
    }

    /// <summary>
    /// Holt die aktuellen Verkaufspreise für den angegebenen Artikel, Filiale und Mengenposition.
    /// </summary>
    /// <param name="serverParameter">Die Serverparameter.</param>
    /// <param name="keyAgru">Der Grundverwaltungsschlüssel.</param>
    /// <param name="keyAaus">Der Ausführungsschlüssel.</param>
    /// <param name="keyFili">Der Filialschlüssel.</param>
    /// <param name="posRef">Die relevante Mengenposition.</param>
    /// <param name="preisDatum">Das relevante Preisdatum.</param>
    /// <returns>Der aktuelle Verkaufspreis für den angegebenen Artikel, Filiale und Mengenposition.</returns>
    public Arvk HoleAktuelleVerkaufsPreiseFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus, int keyFili, byte posRef, DateTime preisDatum)
    {
      var parameters = new[]
                         {
                           Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                           Abfragen.ErzeugeParameter("@KeyAgru", keyAgru),
                           Abfragen.ErzeugeParameter("@KeyAaus", keyAaus),
                           Abfragen.ErzeugeParameter("@KeyFili", keyFili),
                           Abfragen.ErzeugeParameter("@PosRef", posRef),
                           Abfragen.ErzeugeParameter("@PreisDatum", preisDatum)
                         };

      var preise = _FuehreSqlStatementAus(serverParameter, parameters, _SqlSelectAktuelleVerkaufsPreise).FirstOrDefault();
      if (preise == null)
      {
        return null;
      }

      var preisPosition = preise.Preise.FirstOrDefault();
      if (preisPosition == null)
      {
        return null;
      }

      return preisPosition.Vk;
    }

    /// <summary>
    /// Führt ein Sql-Statement aus, bei dem nur ein einziger Wert aus dem ersten Datensatz zurückgeliefert wird.
    /// </summary>
    /// <param name="serverParameter">Die benötigten Serverparameter.</param>
    /// <param name="parameters">Die benötigten Sql-Parameter.</param>
    /// <param name="sqlSelect">Das Sql-Statement.</param>
    /// <returns>Der erste Wert des ersten Datenobjekts als DateTime? zurück.</returns>
    private DateTime? _FuehreSqlStatementFuerEinenWertAus(ServerParameter serverParameter, IDataParameter[] parameters, string sqlSelect)
    {
      DateTime? bisDatum;
      using (var reader = Abfragen.ErstelleReader(serverParameter, sqlSelect, parameters, CommandType.Text))
      {
        bisDatum = _LiesDenErstenWertAus(reader);
        reader.Close();
      }

      return bisDatum;
    }

    /// <summary>
    /// Liest den ersten Wert des ersten Datensatzes aus.
    /// </summary>
    /// <param name="reader">Der auszuwertende Datenbankreader.</param>
    /// <returns>Das bisDatum oder null.</returns>
    private DateTime? _LiesDenErstenWertAus(IDataReader reader)
    {
      DateTime? bisDatum = null;
      if (reader.Read())
      {
        bisDatum = _ErmittleDasBisDatumAus(reader);
      }

      return bisDatum;
    }

    /// <summary>
    /// Liest den Sql-Wert aus, und gibt bei DateTime.MinValue null zurück.
    /// </summary>
    /// <param name="reader">Der auszuwertende Datenbankreader.</param>
    /// <returns>Das gelesene Datum.</returns>
    private DateTime? _ErmittleDasBisDatumAus(IDataReader reader)
    {
      DateTime? bisDatum = _ErmittleWert<DateTime>(reader, "arek_bis");
      // A NULL result from the database is read as the minimum date and turned into null here.
      return bisDatum == DateTime.MinValue ? null : bisDatum;
    }

    /// <summary>
    /// Löscht alle PreisPositionen aus der Datenbank ohne die Tabelleninhalte vorher zu sichern.
    /// </summary>
    /// <param name="parameter">Die Serverparameter.</param>
    /// <param name="element">Das Artikelpreise-Objekt, für welches alle bisherigen Preise gelöscht werden sollen.</param>
    private void _LoescheAllePreiseDesArtikelsFuerDasAktuelleAbdatum(ServerParameter parameter, Artikelpreise element)
    {
      if (element.Preise.Count > 0)
      {
        // Deletes only when the first position starts today with matching purchase and sales
        // dates, or the size range changed. Prices from earlier days therefore stay in the
        // history.
        if (_IstDasAbDatumRichtigGesetztUndVonHeute(element.Preise[0]) || element.GroessengangHatSichGeaendert)
        {
          _PreisPositionMapper.Loesche(parameter, element.Preise[0]);
        }
      }
    }

    private bool _IstDasAbDatumRichtigGesetztUndVonHeute(PreisPosition preisPosition)
    {
      if (_IstEinerDerPreiseNull(preisPosition))
      {
        return false;
      }

      if (_IstDasAbDatumZwischenArekUndArvkNichtIdentisch(preisPosition))
      {
        return false;
      }

      if (_IstDasAbDatumNichtVonHeute(preisPosition))
      {
        return false;
      }

      return true;
    }

    private static bool _IstEinerDerPreiseNull(PreisPosition preisPosition)
    {
      return preisPosition == null || preisPosition.Ek == null || preisPosition.Vk == null;
    }

    private static bool _IstDasAbDatumZwischenArekUndArvkNichtIdentisch(PreisPosition preisPosition)
    {
      return preisPosition.Ek.arek_ab != preisPosition.Vk.arvk_ab;
    }

    private bool _IstDasAbDatumNichtVonHeute(PreisPosition preisPosition)
    {
      // Compares exactly with midnight of today, so a start date with a time of day never counts
      // as today.
      return preisPosition.Ek.arek_ab != AktuellesDatumOhneUhrzeit();
    }

    private DateTime _GibDasAktuelleDatumOhneUhrzeitZurueck()
    {
      return DateTime.Now.Date;
    }

    protected override void _PruefeSchluesselFelder(Artikelpreise element)
    {
      // The base class save paths are not used; saving goes through the position mapper.
      throw new NotSupportedException();
    }

    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Artikelpreise element)
    {
      throw new NotSupportedException();
    }

    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Artikelpreise element)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Löscht alle Preise, die in der Zukunft liegen.
    /// </summary>
    /// <param name="serverParameter"> Die Serverparameter.</param>
    /// <param name="keyAgru">Der zu löschende KeyAgru.</param>
    /// <param name="keyAaus">Der zu löschende KeyAaus.</param>
    /// <param name="loeschDatum">Das Datum ab welchem Preise gelöscht werden.</param>
    public void LoescheZukuenftigePreise(ServerParameter serverParameter, int keyAgru, byte keyAaus, DateTime loeschDatum)
    {
      var dataParameterArray = _ErstelleParameterZukuenftigePreiseLoeschen(serverParameter, keyAgru, keyAaus, loeschDatum);
      Abfragen.FuehreStatementAus(serverParameter, _SqlLoescheAlleZukuenftigenPreise, dataParameterArray, CommandType.Text);
    }

    private IDataParameter[] _ErstelleParameterZukuenftigePreiseLoeschen(ServerParameter serverParameter, int keyAgru, byte keyAaus, DateTime loeschDatum)
    {
      return new []
             {
               Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
               Abfragen.ErzeugeParameter("@KeyAgru", keyAgru),
               Abfragen.ErzeugeParameter("@KeyAaus", keyAaus),
               Abfragen.ErzeugeParameter("@LoeschDatum", loeschDatum)
             };
    }
  }
}
