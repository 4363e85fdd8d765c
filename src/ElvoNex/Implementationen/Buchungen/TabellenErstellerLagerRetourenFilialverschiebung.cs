/*
 * Builds and fills a uniquely named table that holds the rows of a branch-to-branch return
 * transfer. ErstelleUndFuelleTemporaereTabelle runs the steps in a fixed order: store the
 * parameters, prepare the query executor, generate the table name, drop and create the table, then
 * insert rows. The caller reads the name from Tabellenname afterwards. When no source branch is
 * given, the rows come from the current stock (Abes) of every branch holding the item. Otherwise
 * there is one row per position from the given branch. Parameters, executor and name live in
 * instance fields, so each call replaces those of the previous call.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Backend.Basis;
using System;
using System.Data;
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Linq;

namespace ElvoNex.Implementationen.Buchungen
{
   public class TabellenErstellerLagerRetourenFilialverschiebung : ITabellenErstellerLagerRetourenFilialverschiebung
   {
      /// <summary>
      /// The placeholders are replaced by plain string replacement, not string.Format: {0} receives
      /// the bare name for the lookup in tempdb sysobjects, and {1} the bracketed name used in DROP
      /// and CREATE.
      /// </summary>
      private const string _SqlCreateTable =
         @"
IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE TYPE = 'U' AND name LIKE '{0}')
   DROP TABLE dbo.{1}

CREATE TABLE dbo.{1}
(Mandant         TINYINT,
 VonKeyFili      INT,
 AnKeyFili       INT,
 KeyAgru         INT,
 KeyAaus         TINYINT,
 PosRef          TINYINT,
 Menge           INT,
 Buchungsdatum   DATETIME NULL,
 KeyPers         INT NULL)";

      /// <summary>
      /// Each execution inserts a single row, so one statement runs for every parameter set.
      /// </summary>
      private const string _SqlInsert =
         @"
INSERT dbo.{1} (Mandant, VonKeyFili, AnKeyFili, KeyAgru, KeyAaus, PosRef, Menge, Buchungsdatum, KeyPers) VALUES (@Mandant, @VonKeyFili, @AnKeyFili, @KeyAgru, @KeyAaus, @PosRef, @Menge, @Buchungsdatum, @KeyPers)";

      private readonly IAbesMapper _AbesMapper;
      /// <summary>
      /// Either injected or created on first use, and re-initialised with the current IDbZugriff on
      /// every call.
      /// </summary>
      private IAbfragenAusfuehrer _AbfragenAusfuehrer;
      private IDbZugriff _DbZugriff;
      private IBuchungsparameterLagerRetourenFilialverschiebung _BuchungsParameter;
      /// <summary>
      /// Same generated name as Tabellenname but without brackets, for the sysobjects lookup.
      /// </summary>
      private string _TabellennameOhneKlammern;

      /// <summary>
      /// Bracketed table name. It is null until the first call, and each call gives it a new value.
      /// </summary>
      public string Tabellenname { get; private set; }


      #region Konstruktoren

      /// <summary>
      /// Sets only the stock mapper. The query executor is then built through
      /// _AbfragenAusfuehrerErzeuger on the first call.
      /// </summary>
      public TabellenErstellerLagerRetourenFilialverschiebung()
         : this(DatenMapperFabrikImplementationenBuchungen.Erzeuge<IAbesMapper>()) {}
      #region Injectables

      /// <summary>
      /// Internal delegates that let code in the same assembly substitute a fixed Guid or a
      /// different executor factory.
      /// </summary>
      internal Func<Guid> _Guid = () => Guid.NewGuid();

      internal Func<IDbZugriff, IAbfragenAusfuehrer> _AbfragenAusfuehrerErzeuger = x => _ErzeugeAbfragenAusfuehrer(x);
      #endregion

      private TabellenErstellerLagerRetourenFilialverschiebung(IAbesMapper abesMapper)
      {
         _AbesMapper = abesMapper;
      }

      /// <summary>
      /// An executor passed in here is not created again; each call re-initialises it with the
      /// call's IDbZugriff.
      /// </summary>
      public TabellenErstellerLagerRetourenFilialverschiebung(IAbfragenAusfuehrer abfragenAusfuehrer,
                                                              IAbesMapper abesMapper)
      {
         _AbfragenAusfuehrer = abfragenAusfuehrer;
         _AbesMapper = abesMapper;
      }

      #endregion Konstruktoren

      #region Oeffentliche Methoden

      public void ErstelleUndFuelleTemporaereTabelle(ServerParameter serverParameter, IDbZugriff dbZugriff,
         IBuchungsparameterLagerRetourenFilialverschiebung parameter)
      {
         // The executor needs _DbZugriff stored first, and creating and filling the table both
         // need the generated name, so this order must stay.
         _PruefeUndSpeichereParameter(dbZugriff, parameter);
         _InitialisiereAbfragenAusfuehrer();
         _SetzeDenNamenDerTemporaerenTabelle();
         _ErstelleDieTemporaereTabelle(serverParameter);
         _FuelleTemporaereTabelle(serverParameter);
      }

      private void _PruefeUndSpeichereParameter(IDbZugriff dbZugriff,
                                               IBuchungsparameterLagerRetourenFilialverschiebung parameter)
      {
         // Only the booking parameters are checked. A null dbZugriff is stored and passed on, and
         // the factory then skips Initialisiere.
         if (parameter == null)
         {
            throw new ArgumentNullException("parameter");
         }
         _DbZugriff = dbZugriff;
         _BuchungsParameter = parameter;
      }

      private void _InitialisiereAbfragenAusfuehrer()
      {
         if (_AbfragenAusfuehrer == null)
         {
            _AbfragenAusfuehrer = _AbfragenAusfuehrerErzeuger(_DbZugriff);
         }
         else
         {
            _AbfragenAusfuehrer.Initialisiere(_DbZugriff);
         }
      }

      private void _SetzeDenNamenDerTemporaerenTabelle()
      {
         // Guid.NewGuid() prints in the hyphenated 36-character form, for example
         // "__RetourenFilialverschiebung" followed by xxxxxxxx-xxxx-…. Because of the hyphens, the
         // name only works as an identifier inside brackets.
         _TabellennameOhneKlammern = "__RetourenFilialverschiebung" + _Guid();
         Tabellenname = "[" + _TabellennameOhneKlammern + "]";
      }

      private void _ErstelleDieTemporaereTabelle(ServerParameter serverParameter)
      {
         var statement = _ErsetzeDenTabellenNamenIn(_SqlCreateTable);
         // CREATE TABLE needs no parameters, so an empty parameter array is passed.
         _AbfragenAusfuehrer.FuehreStatementAus(serverParameter, statement, new IDataParameter[0], 
                                                CommandType.Text);
      }

      private static IAbfragenAusfuehrer _ErzeugeAbfragenAusfuehrer(IDbZugriff dbZugriff)
      {
         var ausfuehrer = DatenMapperFabrikBackendBasis.Erzeuge<IAbfragenAusfuehrer>();
         if (dbZugriff != null)
         {
            ausfuehrer.Initialisiere(dbZugriff);
         }

         return ausfuehrer;
      }

      private void _FuelleTemporaereTabelle(ServerParameter serverParameter)
      {
         var sqlInsert = _ErsetzeDenTabellenNamenIn(_SqlInsert);
         _FuegePositionenInDieTemporaereTabelleEin(serverParameter, sqlInsert);
      }

      private string _ErsetzeDenTabellenNamenIn(string statement)
      {
         statement = statement.Replace("{1}", Tabellenname);
         statement = statement.Replace("{0}", _TabellennameOhneKlammern);

         return statement;
      }

      private void _FuegePositionenInDieTemporaereTabelleEin(ServerParameter serverParameter, string sqlInsert)
      {
         // Positions with a quantity of zero or below are skipped. If none remain, the table stays
         // empty.
         var positionenMitMenge = _BuchungsParameter.Positionen.Where(x => x.Menge > 0);
         foreach (var position in positionenMitMenge)
         {
            _FuegePositionEin(serverParameter, sqlInsert, position);
         }
      }

      private void _FuegePositionEin(ServerParameter serverParameter, string sqlInsert,
         BuchungsparameterLagerRetourenFilialverschiebungPosition position)
      {
         // May return several parameter sets for one position when the stock of all branches is
         // used.
         var parameterListe = _ErstelleParameterListeFuerBuchungsPositionen(serverParameter, position);
         foreach (var parameterSatz in parameterListe)
         {
            _AbfragenAusfuehrer.FuehreStatementAus(serverParameter, sqlInsert, parameterSatz, CommandType.Text);
         }
      }

      private IEnumerable<IDataParameter[]> _ErstelleParameterListeFuerBuchungsPositionen(
         ServerParameter serverParameter, BuchungsparameterLagerRetourenFilialverschiebungPosition position)
      {
         // VonKeyFili 0 stands for "no source branch entered".
         if (_BestandsfilialeNichtEingetragen())
         {
            return _ErzeugeParameterFuerAlleBestandsfilialen(serverParameter, position);
         }

         return _ErzeugeParameterFuerAngegebeneBestandsfiliale(serverParameter, _BuchungsParameter.VonKeyFili,
                                                               position);
      }

      private List<IDataParameter[]> _ErzeugeParameterFuerAlleBestandsfilialen(ServerParameter serverParameter,
         BuchungsparameterLagerRetourenFilialverschiebungPosition position)
      {
         var filter = _ErstelleFilterFuerBestandsabfrage(position);
         var bestaende = _ErmittleArtikelbestandFuer(serverParameter, filter);
         return _ErzeugeParameterFuerArtikelbestand(serverParameter, bestaende);
      }

      private IEnumerable<Abes> _ErmittleArtikelbestandFuer(ServerParameter serverParameter,
         IList<Filterkriterium> filter)
      {
         // Keeps only stock records with positive stock or positive transfer quantity. For
         // example, stock -2 with transfer 5 is kept and later yields a row with quantity 3.
         return _AbesMapper.HoleAlleFuerFilter(serverParameter, filter).Where(x => x.abes_m_bestand > 0 || x.abes_m_transfer > 0);
      }

      private List<Filterkriterium> _ErstelleFilterFuerBestandsabfrage(
         BuchungsparameterLagerRetourenFilialverschiebungPosition position)
      {
         // The filter has no branch criterion, so matching stock records of all branches come
         // back, each carrying its own abes_key_fili.
         return new List<Filterkriterium>
         {
            Filterkriterium.FilterkriteriumFuer<Abes>(
               Filtertyp.Data, Operator.Gleich,
               a => a.abes_key_agru, _BuchungsParameter.KeyAgru),
            Filterkriterium.FilterkriteriumFuer<Abes>(
               Filtertyp.Data, Operator.Gleich,
               a => a.abes_key_aaus, _BuchungsParameter.KeyAaus),
            Filterkriterium.FilterkriteriumFuer<Abes>(
               Filtertyp.Data, Operator.Gleich,
               a => a.abes_pos_ref, position.PosRef)
         };
      }

      private List<IDataParameter[]> _ErzeugeParameterFuerArtikelbestand(ServerParameter serverParameter,
         IEnumerable<Abes> bestaende)
      {
         // ToList runs the stock query and builds every parameter set before any insert is
         // executed.
         return bestaende.Select(bestand => _ErzeugeParameterFuerBestandsposition(serverParameter, bestand)).ToList();
      }

      private IDataParameter[] _ErzeugeParameterFuerBestandsposition(ServerParameter serverParameter,
         Abes bestand)
      {
         // The row quantity comes from the stock, not from the position. For example, stock 4 plus
         // transfer 2 gives 6, which is then cast to int.
         var menge = bestand.abes_m_bestand + bestand.abes_m_transfer;
         return _ErzeugeParameter(serverParameter, bestand.abes_key_fili, bestand.abes_pos_ref, (int)menge);
      }

      private List<IDataParameter[]> _ErzeugeParameterFuerAngegebeneBestandsfiliale(ServerParameter serverParameter,
         int vonKeyFili, BuchungsparameterLagerRetourenFilialverschiebungPosition position)
      {
         return new List<IDataParameter[]>
         {
            _ErzeugeParameter(serverParameter, vonKeyFili, position.PosRef, position.Menge)
         };
      }

      private IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, int vonKeyFili, 
                                                 byte posRef, int menge)
      {
         // These names must match the VALUES list of _SqlInsert. Buchungsdatum and KeyPers go into
         // columns declared NULL.
         return new[]
         {
            _AbfragenAusfuehrer.ErzeugeParameter("@Mandant", serverParameter.Mandant),
            _AbfragenAusfuehrer.ErzeugeParameter("@VonKeyFili", vonKeyFili),
            _AbfragenAusfuehrer.ErzeugeParameter("@AnKeyFili", _BuchungsParameter.AnKeyFili),
            _AbfragenAusfuehrer.ErzeugeParameter("@KeyAgru", _BuchungsParameter.KeyAgru),
            _AbfragenAusfuehrer.ErzeugeParameter("@KeyAaus", _BuchungsParameter.KeyAaus),
            _AbfragenAusfuehrer.ErzeugeParameter("@Buchungsdatum", _BuchungsParameter.Buchungsdatum),
            _AbfragenAusfuehrer.ErzeugeParameter("@KeyPers", _BuchungsParameter.KeyPers),
            _AbfragenAusfuehrer.ErzeugeParameter("@PosRef", posRef),
            _AbfragenAusfuehrer.ErzeugeParameter("@Menge", menge)
         };
      }

      private bool _BestandsfilialeNichtEingetragen()
      {
         return _BuchungsParameter.VonKeyFili == 0;
      }

      #endregion Private Methoden
   }
}
