/*
 * Builds and saves the goods movements (Wabe) of a distribution booking.
 * ErstelleWarenbewegungslisteAus resets the quantity distributor, turns the booking positions into
 * one filter, loads the matching WE positions through the position service and lets the
 * distributor split them into movements. The two save methods first delete the stored movements
 * selected by the booking's PcName. They then write either the distributor's Direktbuchungen or
 * its Transferbuchungen, so they depend on state the distributor kept from the last create call.
 * Initialisiere hands the database access to the base and both helpers.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Extensions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ElvoNex.Implementationen.Buchungen
{
    public class WabeFuellerVerteilung : WabeFuellerBasis<IBuchungVerteilung>, IWabeFuellerVerteilung
    {
        private readonly IWabeWePositionService _WabeWePositionService;
        /// <summary>
        /// Shared between the create and save paths: the save methods read its Direktbuchungen or
        /// Transferbuchungen, not the list returned by the create call.
        /// </summary>
        private readonly IWabeMengenVerteiler _WabeMengenVerteiler;

        /// <summary>
        /// Chains to the private constructor, so the base class is built by its own parameterless
        /// constructor while both helpers get default implementations.
        /// </summary>
        public WabeFuellerVerteilung() : this(new WabeWePositionImplementation(), new WabeMengenVerteiler()) { }

        private WabeFuellerVerteilung(IWabeWePositionService wabeWePositionService,
                                      IWabeMengenVerteiler wabeMengenVerteiler)
        {
            _WabeWePositionService = wabeWePositionService;
            _WabeMengenVerteiler = wabeMengenVerteiler;
        }

        /// <summary>
        /// Lets every dependency be passed in, with the Wabe service and key generator going to the
        /// base.
        /// </summary>
        public WabeFuellerVerteilung(IWabeService wabeService,
                                     Datenzugriff.ISchluesselGenerator schluesselGenerator,
                                     IWabeWePositionService wabeWePositionService,
                                     IWabeMengenVerteiler wabeMengenVerteiler)
            : base(wabeService, schluesselGenerator)
        {
            _WabeWePositionService = wabeWePositionService;
            _WabeMengenVerteiler = wabeMengenVerteiler;
        }

        /// <summary>
        /// The base goes first, then the position service and the distributor, all with the same
        /// database access; run this before creating or saving.
        /// </summary>
        public override void Initialisiere(Datenzugriff.IDbZugriff dbZugriff)
        {
            base.Initialisiere(dbZugriff);
            _WabeWePositionService.InitialisiereImplementation(dbZugriff);
            _WabeMengenVerteiler.Initialisiere(dbZugriff);
        }

        public IList<Wabe> ErstelleWarenbewegungslisteAus(IBuchungVerteilung buchung)
        {
            return _ErstelleWarenbewegungslisteAus(buchung);
        }

        /// <summary>
        /// Saves the direct movements; SpeichereWarenbewegungenMitTransferkonto saves the transfer
        /// ones through the same delete-then-save path.
        /// </summary>
        public FehlerObjekt SpeichereWarenbewegungenOhneTransferkonto(IBuchungVerteilung buchung)
        {
            return _Speichere(buchung, _WabeMengenVerteiler.Direktbuchungen);
        }

        public FehlerObjekt SpeichereWarenbewegungenMitTransferkonto(IBuchungVerteilung buchung)
        {
            return _Speichere(buchung, _WabeMengenVerteiler.Transferbuchungen);
        }

        private FehlerObjekt _Speichere(IBuchungVerteilung buchung, IList<Wabe> warenbewegungen)
        {
            FehlerObjekt fehler = _LoescheWarenbewegungenFuer(buchung);

            // A failed delete returns its error at once, so no new movements are written beside
            // rows that could not be removed.
            if (fehler.HatFehler()) return fehler;

            return _SpeichereListe(buchung.Parameter, warenbewegungen);
        }

        protected override FehlerObjekt _LoescheWarenbewegungenFuer(IBuchungVerteilung buchung)
        {
            // Removes what was stored for the booking, using the filter the base builds from its
            // PcName.
            return _WabeService.LoescheFuerFilter(buchung.Parameter, _ErstelleFilterFuer(buchung.PcName));
        }

        protected override IList<Wabe> _ErstelleWarenbewegungslisteAus(IBuchungVerteilung buchung)
        {
            // The reset comes before the early returns, so a booking without positions or without
            // open WE positions leaves the distributor's lists reset instead of holding the
            // previous booking's movements.
            _WabeMengenVerteiler.SetzeWarenbewegungslistenZurueck();
            if (!buchung.Positionen.HatElemente()) return new List<Wabe>();
            var filterkriterien = _ErstelleFilterFuerBuchung(buchung);
            ObservableCollection<WabeWePosition> offeneWeps = _WabeWePositionService.HoleAlleFuerFilter(buchung.Parameter, filterkriterien);
            if (!offeneWeps.HatElemente()) return new List<Wabe>();
            var warenbewegungen = _WabeMengenVerteiler.Verteile(buchung, offeneWeps);
            // A null or empty result from Verteile becomes a new empty list, so callers never
            // receive null.
            if (warenbewegungen == null || !warenbewegungen.Any()) return new List<Wabe>();
            return warenbewegungen;
        }

        private IList<Filterkriterium> _ErstelleFilterFuerBuchung(IBuchungVerteilung buchung)
        {
            // Example: two positions give one Oder criterion holding two position groups, returned
            // as a one-element list.
            var zusammengesetzterFilterFuerBuchungsPositionen = new Filterkriterium() 
                                                                { 
                                                                  Filtertyp = Filtertyp.Oder, 
                                                                  FilterListe = new List<Filterkriterium>() 
                                                                };

            foreach (var buchungsposition in buchung.Positionen)
            {
                zusammengesetzterFilterFuerBuchungsPositionen.FilterListe.Add(_ErstelleFilterFuerBuchungsposition(buchungsposition));
            }
                        
            return new List<Filterkriterium>() { zusammengesetzterFilterFuerBuchungsPositionen };
        }

        /// <summary>
        /// A position matches only if all three keys are equal: wkop, wpar and wpag. The group is
        /// joined to the group before it with Oder.
        /// </summary>
        private Filterkriterium _ErstelleFilterFuerBuchungsposition(IBuchungVerteilungPosition position)
        {
            // Each group compares the Int columns bebw_key_wkop, bebw_key_wpar and bebw_key_wpag
            // with KeyWkop, KeyWpar and KeyWpag of the position.
            var filterFuerWkopUndWparUndWpag = new Filterkriterium()  
                                               { 
                                                 Filtertyp = Filtertyp.Oder, 
                                                 FilterListe =  new List<Filterkriterium>() 
                                                                { 
                                                                  Filterkriterium.FilterkriteriumFuer(Filtertyp.Int, Operator.Gleich, "bebw_key_wkop", position.KeyWkop), 
                                                                  Filterkriterium.FilterkriteriumFuer(Filtertyp.Int, Operator.Gleich, "bebw_key_wpar", position.KeyWpar), 
                                                                  Filterkriterium.FilterkriteriumFuer(Filtertyp.Int, Operator.Gleich, "bebw_key_wpag", position.KeyWpag) 
                                                                } 
                                               };
            return filterFuerWkopUndWparUndWpag;
        }
    }
}
