/*
 * Stores the discounts of type "A" for one key: a Rabk record, one Rabf record per position with a
 * positive value, and their Prap conversion saved through the position service. Speichere opens a
 * new session and runs the work in its transaction, while SpeichereInBestehenderTransaktion runs
 * it on the caller's database access. Both paths share _SpeichereRabatte, which first binds all
 * three services to that access. It then either deletes the Rabk record when no position is
 * positive, or ensures it exists and saves the Rabf and Prap data, stopping at the first error.
 * Errors pass through the log writer before they are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen;


namespace ElvoNex.Implementationen.Buchungen
{
    public class AvwRabattSpeicherer : IAvwRabattSpeicherer
    {
        /// <summary>
        /// Both constants go into the lookup filter and into every created Rabk and Rabf, so lookup
        /// and creation agree on type and key_aaus.
        /// </summary>
        private const int _Ausfuehrung = 1;
        private const string _RabattTyp = "A";

        /// <summary>
        /// The session factory of this instance.
        /// </summary>
        private readonly IDbSessionFactory _DbSessionFactory;
        private readonly IRabkService _RabkService;
        private readonly IRabfService _RabfService;
        private readonly IRabattWandler _RabattWandler;
        private readonly IRabattPositionsService _RabattPositionsService;
        /// <summary>
        /// Each invocation asks the factory for a new session; no session is kept between calls.
        /// </summary>
        private readonly Func<IDbSession> _DbSession;

        public AvwRabattSpeicherer()
            : this(new DbSessionFactory(), new RabkImplementation(), new RabfImplementation(), new RabattPositionsImplementation()) { }

        public AvwRabattSpeicherer(IDbSessionFactory factory, IRabkService rabkService, IRabfService rabfService, IRabattPositionsService rabattPositionsService)
        {
            _DbSessionFactory = factory;
            _DbSession = () => _DbSessionFactory.CreateSession();
            _RabkService = rabkService;
            _RabfService = rabfService;
            _RabattPositionsService = rabattPositionsService;
            // The converter is always created here rather than passed in, so neither constructor
            // can replace it.
            _RabattWandler = new RabattWandler();
        }

        public FehlerObjekt Speichere(ServerParameter parameter, int key, IList<RabattKalkulationPosition> positionen)
        {
            FehlerObjekt fehlerObjekt = _SpeichereRabatteInTransaktion(parameter, key, positionen);

            if (fehlerObjekt.HatFehler())
                return LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(parameter, fehlerObjekt);

            return fehlerObjekt;
        }

        public FehlerObjekt SpeichereInBestehenderTransaktion(ServerParameter parameter, int key, IList<RabattKalkulationPosition> positionen, IDbZugriff dbZugriff)
        {
            FehlerObjekt fehlerObjekt = _SpeichereRabatte(parameter, key, positionen, dbZugriff);

            if (fehlerObjekt.HatFehler())
                return LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(parameter, fehlerObjekt);

            return fehlerObjekt;
        }

        private FehlerObjekt _SpeichereRabatteInTransaktion(ServerParameter parameter, int key, IList<RabattKalkulationPosition> positionen)
        {
            // The transaction wraps the whole of _SpeichereRabatte: the delete, or the Rabk, Rabf
            // and Prap saves.
            return _DbSession().FuehreInTransaktionAus(dbZugriff => _SpeichereRabatte(parameter, key, positionen, dbZugriff));
        }

        private FehlerObjekt _SpeichereRabatte(ServerParameter parameter, int key, IList<RabattKalkulationPosition> positionen, IDbZugriff dbZugriff)
        {
            // The services are rebound on every call, so one instance can serve both the
            // own-session path and the caller's-transaction path.
            _InitialisiereServicesMit(dbZugriff);
            // An empty list turns the call into a delete of the Rabk records matching the filter;
            // the Rabf and Prap saves are skipped.
            if (_RabattlisteIstLeer(positionen))
                return _LoescheRabattkopf(parameter, key);

            FehlerObjekt fehlerObjekt = _SpeichereRabattkopf(parameter, key);
            if (fehlerObjekt.HatFehler())
                return fehlerObjekt;

            List<Rabf> freieRabatte = _ErstelleFreieRabatteAus(parameter, key, positionen);

            fehlerObjekt = _SpeichereFreieRabatte(parameter, freieRabatte, dbZugriff);
            if (fehlerObjekt.HatFehler())
                return fehlerObjekt;

            return _SpeichereRabattverteilung(parameter, freieRabatte);
        }

        private void _InitialisiereServicesMit(IDbZugriff dbZugriff)
        {
            _RabkService.InitialisiereImplementation(dbZugriff);
            _RabfService.InitialisiereImplementation(dbZugriff);
            _RabattPositionsService.InitialisiereImplementation(dbZugriff);
        }

        private FehlerObjekt _LoescheRabattkopf(ServerParameter parameter, int key)
        {
            IList<Filterkriterium> filterkriterien = _ErstelleRabkFilterFuer(key);
            return _RabkService.LoescheFuerFilter(parameter, filterkriterien);
        }

        private bool _RabattlisteIstLeer(IList<RabattKalkulationPosition> positionen)
        {
            // Null, no entries, or no entry with Wert > 0 all count as empty. For example, values
            // 0 and -2 count as empty.
            return positionen == null || !positionen.Any() || positionen.Count(x => x.Wert > 0).Equals(0);
        }

        private FehlerObjekt _SpeichereRabattkopf(ServerParameter parameter, int key)
        {
            Rabk rabattkopf = _ErmittleRabattkopfFuer(parameter, key);
            // An existing Rabk record is left unchanged and reported as success; only a missing
            // one is created with status NeuAngelegt.
            if (rabattkopf != null)
                return new FehlerObjekt();

            rabattkopf = _ErstelleRabattkopfFuer(parameter, key);
            return _RabkService.Speichere(parameter, rabattkopf);
        }

        private Rabk _ErmittleRabattkopfFuer(ServerParameter parameter, int key)
        {
            IList<Filterkriterium> filterkriterien = _ErstelleRabkFilterFuer(key);
            // With several matches, only the first one returned is used.
            return _RabkService.HoleAlleFuerFilter(parameter, filterkriterien).FirstOrDefault();
        }

        private Rabk _ErstelleRabattkopfFuer(ServerParameter parameter, int key)
        {
            return new Rabk { rabk_typ = _RabattTyp, rabk_key_rabk = key, rabk_key_aaus = _Ausfuehrung, rabk_mandant = parameter.Mandant, Status = ElementStatus.NeuAngelegt };
        }

        private IList<Filterkriterium> _ErstelleRabkFilterFuer(int key)
        {
            return new List<Filterkriterium>
                {
                    Filterkriterium.FilterkriteriumFuer<Rabk>(Filtertyp.Abfrage, Operator.Gleich, r => r.rabk_typ, _RabattTyp),
                    Filterkriterium.FilterkriteriumFuer<Rabk>(Filtertyp.Abfrage, Operator.Gleich, r => r.rabk_key_rabk, key),
                    Filterkriterium.FilterkriteriumFuer<Rabk>(Filtertyp.Abfrage, Operator.Gleich, r => r.rabk_key_aaus, _Ausfuehrung)
                };
        }

        private List<Rabf> _ErstelleFreieRabatteAus(ServerParameter parameter, int key, IEnumerable<RabattKalkulationPosition> positionen)
        {
            // counter lives in the closure and is incremented before each use, and ToList runs the
            // query once. The positive positions therefore get posnr 1, 2, 3 in list order: values
            // 5, 0, 3 give posnr 1 for 5 and posnr 2 for 3.
            byte counter = 0;
            return positionen.Where(x => x.Wert > 0).Select(x => _ErstelleFreienRabattFuer(parameter, key, x, counter += 1)).ToList();
        }

        private static Rabf _ErstelleFreienRabattFuer(ServerParameter parameter, int key, RabattKalkulationPosition position, byte counter)
        {
            // rabf_bez falls back to "-" when Text is null or empty; rabf_additiv is true only for
            // RabattSummierungsArt.Additiv.
            return new Rabf
                        {
                            rabf_aktiv = position.Aktiv,
                            rabf_bez = string.IsNullOrEmpty(position.Text) ? "-" : position.Text,
                            rabf_additiv = position.SummierungsArt == RabattSummierungsArt.Additiv,
                            rabf_key_aaus = _Ausfuehrung,
                            rabf_key_rabk = key,
                            rabf_mandant = parameter.Mandant,
                            rabf_posnr = counter,
                            rabf_rabatt = position.Wert,
                            rabf_typ = _RabattTyp
                        };
        }

        private FehlerObjekt _SpeichereFreieRabatte(ServerParameter parameter, IList<Rabf> rabatte, IDbZugriff dbZugriff)
        {
            // The Rabf records are saved on the same dbZugriff as the Rabk record, so both belong
            // to the same transaction.
            return _RabfService.SpeichereListeInBestehenderTransaktion(parameter, rabatte, dbZugriff);
        }

        private FehlerObjekt _SpeichereRabattverteilung(ServerParameter parameter, List<Rabf> rabatte)
        {
            var fehlerObjekt = new FehlerObjekt();

            try
            {
                // The Rabf records are converted to Prap and saved, and the service's return value
                // is stored as text in EingefuegterSchluessel.
                fehlerObjekt.EingefuegterSchluessel = _RabattPositionsService.SpeichereRabatte(parameter, _RabattWandler.Wandle<Prap>(rabatte)).ToString();
            }
            catch (Exception e)
            {
                // Any exception from conversion or saving becomes a message in the FehlerObjekt
                // instead of propagating out of the method.
                fehlerObjekt.Add(e.Message);
            }

            return fehlerObjekt;
        }
    }
}
