/*
 * Loads and saves article purchase and sales prices for a service operation, leaving the SQL work
 * to the mapper and side tasks to injected helpers (price levels, discounts, evaluation prices,
 * calculation). The load methods check the keys, store them with the server parameters in instance
 * fields, fetch the prices and then set BisDatum. Speichere checks the input and the prices, reads
 * the current prices from the database, and can delete future prices. It then sets price levels,
 * stores discounts, runs the base save and, if prices existed before, corrects the evaluation
 * data. The private steps read fields that the public entry point set first, so they depend on
 * that order of calls.
 */
namespace ElvoNex.Implementationen.Buchungen
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.ServiceModel;
  using ElvoNex.Datenzugriff;
  using global::Implementationen;
  using global::GlobaleDefinitionen;
  
  /// <summary>
  /// Schnittstelle für das Ermitteln von Artikelpreisen.
  /// </summary>
  public class ArtikelpreiseImplementation : ImplementationenBasis<Artikelpreise, IArtikelpreiseMapper>, IArtikelpreiseService
  {
    /// <summary>
    /// Built from _KeyAgru and _KeyAaus by _ErzeugeFilterkriterien and read by _LadeArtikelPreise
    /// right after.
    /// </summary>
    private IList<Filterkriterium>          _Filter;
    /// <summary>
    /// Set by the parameter checks and read later by the discount, price level, evaluation and
    /// BisDatum steps.
    /// </summary>
    private ServerParameter                 _ServerParameter;
    private int                             _KeyAgru;
    private byte                            _KeyAaus;
    /// <summary>
    /// Result of the last load on this instance; the load methods return this same object.
    /// </summary>
    private Artikelpreise                   _ArtikelPreise;
    private readonly IAuswertungspreiseKorrigierer _AuswertungspreiseKorrigierer;
    private readonly IPreislagenSetzer       _PreislagenSetzer;
    private readonly IKalkulationsErmittler _KalkulationsErmittler;
    private readonly IAvwRabattSpeicherer   _RabattSpeicherer;

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="ArtikelpreiseImplementation"/> Klasse.
    /// </summary>
    /// <param name="auswertungspreiseKorrigierer">Korrigierer zur Pflege der Auswertungspreise in den Auswertungsstämmen.</param>
    /// <param name="preislagenSetzer">Der Preislagensetzer.</param>
    /// <param name="kalkulationsErmittler">Der Ermittler für die Artikelkalkulation.</param>
    /// <param name="rabattSpeicherer">Der Speicherer für den Artikelrabatt.</param>
    public ArtikelpreiseImplementation(IAuswertungspreiseKorrigierer auswertungspreiseKorrigierer, IPreislagenSetzer preislagenSetzer, IKalkulationsErmittler kalkulationsErmittler, IAvwRabattSpeicherer rabattSpeicherer)
      : this(DatenMapperFabrikImplementationenBuchungen.Erzeuge<IArtikelpreiseMapper>())
    { 
      // Runs after the chained constructor has passed a mapper from the factory to the base class.
      _AuswertungspreiseKorrigierer = auswertungspreiseKorrigierer;
      _PreislagenSetzer             = preislagenSetzer;
      _KalkulationsErmittler        = kalkulationsErmittler;
      _RabattSpeicherer             = rabattSpeicherer;
    }

    /// <summary>
    /// Only this constructor and the four-argument one set the helper fields; the mapper-only
    /// constructors leave them null.
    /// </summary>
    public ArtikelpreiseImplementation()
      : this(DatenMapperFabrikImplementationenBuchungen.Erzeuge<IArtikelpreiseMapper>())
    {
      _AuswertungspreiseKorrigierer = new AuswertungspreiseKorrigierer();
      _PreislagenSetzer             = new PreislagenSetzer();
      _KalkulationsErmittler        = new KalkulationsErmittler();
      _RabattSpeicherer             = new AvwRabattSpeicherer();
    }

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="ArtikelpreiseImplementation" /> Klasse.
    /// </summary>
    /// <param name="mapper">Der Mapper, der für die Dienst-Implementation verwendet werden muss.</param>
    public ArtikelpreiseImplementation(IArtikelpreiseMapper mapper) : base(mapper)
    {
    }

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="ArtikelpreiseImplementation"/> Klasse.
    /// </summary>
    /// <param name="mapper">Der Mapper, der für die Dienst-Implementation verwendet werden muss.</param>
    /// <param name="sessionFactory">Die Session-Factory.</param>
    public ArtikelpreiseImplementation(IArtikelpreiseMapper mapper, IDbSessionFactory sessionFactory)
      : base(mapper, sessionFactory)
    {
    }

    /// <summary>
    /// Initialisiert die Dienst-Implementation Artikelpreisverwaltung.
    /// </summary>
    /// <param name="dbZugriff">Der globale Datenbankzugriff.</param>
    public override void InitialisiereImplementation(IDbZugriff dbZugriff)
    {
      // Stored so that _SpeichereArtikelrabatte can hand the same database access to the discount
      // saver, which saves within the existing transaction.
      _DbZugriff = dbZugriff;

      base.InitialisiereImplementation(dbZugriff);
      // Only these two helpers are initialised here; the calculation and discount helpers get no
      // database access at this point.
      _PreislagenSetzer.InitialisierePreislagenSetzer(dbZugriff);
      _AuswertungspreiseKorrigierer.InitialisiereKorrigierer(dbZugriff);
    }

    /// <summary>
    /// Holt alle zukünftigen Preis-Ablösung.
    /// </summary>
    /// <param name="serverparameter">Die aktuellen Serverparameter.</param>
    /// <param name="keyAgru">der Schlüssel des Artikels.</param>
    /// <param name="keyAaus">Der Schlüssel der Ausführung.</param>
    /// <returns>Alle Artikelkombinationen.</returns>
    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public IList<DateTime> HoleAlleDatumswerteVonZukuenftigenPreisen(ServerParameter serverparameter, int keyAgru, byte keyAaus)
    {
      // Delegates without parameter checks; the mapper returns each distinct arek_ab later than
      // the current database time, or an empty list.
      return Mapper.HoleAlleDatumswerteVonZukuenftigenPreisen(serverparameter, keyAgru, keyAaus);
    }

    /// <summary>
    /// Ermittelt die Kalkulationsdaten für den einzelnen Artikel.
    /// </summary>
    /// <param name="serverParameter">Die Serverdaten</param>
    /// <param name="grunddaten">Der benötigte Artikel</param>
    /// <returns>Kalkulationsliste</returns>
    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public IList<VkKalkulation> ErmittleKalkulationFuer(ServerParameter serverParameter, Agru grunddaten)
    {
      // No checks here; the calculation helper gets the arguments unchanged.
      return _KalkulationsErmittler.ErmittleKalkulationFuer(serverParameter, grunddaten);
    }

    /// <summary>
    /// Holt die Artikelpreise in der EK- / VK Preisstruktur.
    /// </summary>
    /// <param name="serverParameter">Die aktuellen Server-Parameter.</param>
    /// <param name="keyAgru">Der Standardgrunddatenkey.</param>
    /// <param name="keyAaus">Der Ausführungskey.</param>
    /// <returns>Die EK / VK - Preise mit Abgabebedingungen.</returns>
    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public Artikelpreise LadeArtikelpreise(ServerParameter serverParameter, int keyAgru, byte keyAaus)
    {
      // Must run first: it throws on invalid keys and sets the fields that the next two steps
      // read.
      _PruefeParameterFuerLaden(serverParameter, keyAgru, keyAaus);

      // Never leaves _ArtikelPreise null, because an empty Artikelpreise is used when nothing
      // matches.
      _ErmittleArtikelPreise();
      // Sets BisDatum only when positions were loaded.
      _ErmittleBisDatum();
      return _ArtikelPreise;
    }

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public Artikelpreise LadeArtikelpreiseMitHistorie(ServerParameter serverParameter, int keyAgru, byte keyAaus)
    {
      // Also sets the key fields that _ErmittleBisDatum reads after the mapper call.
      _PruefeParameterFuerLaden(serverParameter, keyAgru, keyAaus);

      // Loads every start date, newest first; the mapper can return null when no row exists, and
      // that null is returned.
      _ArtikelPreise = Mapper.LadeArtikelPreiseMitHistorie(serverParameter, keyAgru, keyAaus);
      _ErmittleBisDatum();
      return _ArtikelPreise;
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
    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public Arvk HoleAktuelleVerkaufsPreiseFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus, int keyFili, byte posRef, DateTime preisDatum)
    {
      // Unlike the other keys, keyFili may be 0, which the query also treats as the
      // branch-independent row.
      _PruefeParameterFuerDasHolenDerAktuellenVerkaufsPreise(serverParameter, keyAgru, keyAaus, keyFili, posRef);
      
      // The mapper takes the newest row with arvk_ab on or before preisDatum, preferring the given
      // branch over branch 0, then the lowest arvk_pos_ref at or above posRef; it returns null if
      // none.
      return Mapper.HoleAktuelleVerkaufsPreiseFuer(serverParameter, keyAgru, keyAaus, keyFili, posRef, preisDatum);
    }

    private void _PruefeParameterFuerDasHolenDerAktuellenVerkaufsPreise(ServerParameter serverParameter, int keyAgru, byte keyAaus, int keyFili, byte posRef)
    {
      if (serverParameter == null)
      {
        throw new ArgumentNullException("serverParameter");
      }

      if (keyAgru <= 0)
      {
        throw new ArgumentException("keyAgru");
      }

      // keyAaus is a byte, so only 0 fails this check.
      if (keyAaus <= 0)
      {
        throw new ArgumentException("keyAaus");
      }

      if (keyFili < 0)
      {
        throw new ArgumentException("keyFili");
      }

      // posRef is a byte, so only 0 fails this check.
      if (posRef <= 0)
      {
        throw new ArgumentException("posRef");
      }
    }

    /// <summary>
    /// Speichert die neuen Artikelpreise ab.
    /// </summary>
    /// <param name="parameter">Serverparameter.</param>
    /// <param name="neuePreise">Die zu speichernden Preise.</param>
    /// <returns>Fehlerliste die sich beim speichern ergeben hat.</returns>
    public override FehlerObjekt Speichere(ServerParameter parameter, Artikelpreise neuePreise)
    {
      // Throws on null input and sets _ServerParameter, which the discount, price level and
      // evaluation steps below use.
      _PruefeParameterFuerSpeichern(parameter, neuePreise);
      // Price check errors are returned before anything is read or written.
      var fehlerObjekt = _PruefePreise(neuePreise);
      if (fehlerObjekt.HatFehler())
      {
        return fehlerObjekt;
      }

      // Needs at least one position, because the keys come from the first EK entry; the database
      // state is read here, before any write, so it can be compared with the new prices
      // afterwards.
      var preiseAusDb = LadeArtikelpreise(parameter, neuePreise.Preise[0].Ek.arek_key_agru, neuePreise.Preise[0].Ek.arek_key_aaus);

      if (neuePreise.PreisAusAktionNehmen)
      {
        // Deletes EK rows starting after now and VK rows left without a matching EK row.
        _EntfernePreiseAusAktionen(parameter, neuePreise);
      }

      // Price levels are set on the positions before they are written, so the save stores them.
      _AktualisiereDiePreislagenIn(neuePreise);
      // Must come before the base save, because a newly inserted discount key is written into
      // every EK position.
      var fehlerObjektDerRabatte = _SpeichereArtikelrabatte(neuePreise);
      if (_EsSindFehlerAufgetreten(fehlerObjektDerRabatte))
      {
        return fehlerObjektDerRabatte;
      }

      var fehlerObjektDerBasisKlasse = base.Speichere(parameter, neuePreise);
      if (_EsSindFehlerAufgetreten(fehlerObjektDerBasisKlasse))
      {
        return fehlerObjektDerBasisKlasse;
      }

      // With no earlier prices there is nothing to correct, so the base save result is returned.
      if (!_EsWurdenAltePreiseErmittelt(preiseAusDb))
      {
        return fehlerObjektDerBasisKlasse;
      }

      return _AktualisiereAuswertungsdaten(preiseAusDb, neuePreise);
    }

    private void _EntfernePreiseAusAktionen(ServerParameter parameter, Artikelpreise neuePreise)
    {
      _LoescheZukuenftigePreise(parameter, neuePreise);
    }

    private void _LoescheZukuenftigePreise(ServerParameter parameter, Artikelpreise neuePreise)
    {
      // The keys come from the first VK entry; because DateTime.Now is used, later start times on
      // the same day are deleted as well.
      Mapper.LoescheZukuenftigePreise(parameter, neuePreise.Preise.First().Vk.arvk_key_agru, neuePreise.Preise.First().Vk.arvk_key_aaus, DateTime.Now);
    }

    private FehlerObjekt _PruefePreise(Artikelpreise preise)
    {
      // Creates a new checker on each call.
      return new ArtikelpreisePruefung().Pruefe(preise);
    }

    private FehlerObjekt _SpeichereArtikelrabatte(Artikelpreise neuePreise)
    {
      var key = neuePreise.Preise[0].Ek.arek_key_agru;
      // Uses the article key of the first EK entry and the transaction of _DbZugriff.
      var fehlerObjekt = _RabattSpeicherer.SpeichereInBestehenderTransaktion(_ServerParameter, key, neuePreise.RabattListe, _DbZugriff);

      if (fehlerObjekt.HatFehler())
      {
        return fehlerObjekt;
      }

      // A null key means no discount record was inserted, so the positions keep their
      // arek_key_prak.
      if (fehlerObjekt.EingefuegterSchluessel == null)
      {
        return fehlerObjekt;
      }

      // Throws FormatException for a key that is not numeric; for example "17" sets arek_key_prak
      // to 17 on every position.
      var keyPrak = int.Parse(fehlerObjekt.EingefuegterSchluessel);
      foreach (var preisposition in neuePreise.Preise)
      {
        preisposition.Ek.arek_key_prak = keyPrak;
      }

      return fehlerObjekt;
    }

    private static bool _EsWurdenAltePreiseErmittelt(Artikelpreise preiseAusDb)
    {
      // Empty-safe: an empty Artikelpreise from _LadeArtikelPreise has no positions and counts as
      // no old prices.
      return preiseAusDb != null && preiseAusDb.Preise != null && preiseAusDb.Preise.Count > 0;
    }

    private static bool _EsSindFehlerAufgetreten(FehlerObjekt fehlerObjekt)
    {
      return fehlerObjekt.HatFehler();
    }

    private void _AktualisiereDiePreislagenIn(Artikelpreise neuePreise)
    {
      _PreislagenSetzer.SetzePreislagenIn(_ServerParameter, neuePreise.Preise);
    }

    private FehlerObjekt _AktualisiereAuswertungsdaten(Artikelpreise preiseAusDb, Artikelpreise neuePreise)
    {
      return _AuswertungspreiseKorrigierer.AktualisiereAuswertungsdaten(_ServerParameter, preiseAusDb, neuePreise);
    }

    private void _ErmittleArtikelPreise()
    {
      _ErzeugeFilterkriterien();
      _LadeArtikelPreise();
    }

    private void _ErmittleBisDatum()
    {
      // An empty result gets no BisDatum, so no extra query is run.
      if (_ArtikelPreise != null && _ArtikelPreise.Preise != null && _ArtikelPreise.Preise.Count > 0)
      {
        // The mapper returns the day before the earliest future arek_ab; if the earliest future
        // start is day D, BisDatum is D minus one day, or null if there is none.
        _ArtikelPreise.BisDatum = Mapper.HoleBisDatum(_ServerParameter, _KeyAgru, _KeyAaus);
      }
    }

    private void _ErzeugeFilterkriterien()
    {
      // Two criteria on the VK table, one for the article key and one for the variant key, passed
      // to the mapper in this order.
      _Filter = new List<Filterkriterium>
                  {
                    new Filterkriterium
                      {
                        Filtertyp = Filtertyp.FilterKleiner,
                        Operator = Operator.Gleich,
                        Tabellenfeld = "arvk_key_agru",
                        Wert = _KeyAgru
                      },
                    new Filterkriterium
                      {
                        Filtertyp = Filtertyp.FilterKleiner,
                        Operator = Operator.Gleich,
                        Tabellenfeld = "arvk_key_aaus",
                        Wert = _KeyAaus
                      }
                  };
    }

    private void _LadeArtikelPreise()
    {
      // The mapper returns only the rows whose start date is the latest arek_ab on or before now.
      var artikelpreise = Mapper.HoleAlleFuerFilter(_ServerParameter, _Filter);
      // The mapper adds every row to one shared object, so element 0 carries all positions.
      if (artikelpreise != null && artikelpreise.Count > 0 )
      {
        _ArtikelPreise = artikelpreise[0];
        return;
      }

      // An empty object instead of null keeps callers such as Speichere free of null checks on the
      // result.
      _ArtikelPreise = new Artikelpreise();
    }

    private void _PruefeParameterFuerLaden(ServerParameter serverParameter, int keyAgru, byte keyAaus)
    {
      if (serverParameter == null)
      {
        throw new ArgumentNullException("serverParameter");
      }

      if (keyAgru <= 0)
      {
        throw new ArgumentException("keyAgru");
      }

      if (keyAaus <= 0)
      {
        throw new ArgumentException("keyAaus");
      }

      // The fields are stored only after all checks pass.
      _ServerParameter = serverParameter;
      _KeyAgru         = keyAgru;
      _KeyAaus         = keyAaus;
    }

    private void _PruefeParameterFuerSpeichern(ServerParameter serverParameter, Artikelpreise neuePreise)
    {
      if (serverParameter == null)
      {
        throw new ArgumentNullException("serverParameter");
      }

      if (neuePreise == null)
      {
        throw new ArgumentNullException("neuePreise");
      }

      // Only the server parameters are stored here; the key fields are set later by the
      // LadeArtikelpreise call in Speichere.
      _ServerParameter = serverParameter;
    }
  }
}
