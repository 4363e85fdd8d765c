/*
 * Books a distribution in two executor passes over goods movements. _Buche first builds the
 * movement list from the booking and stops if the list is empty. Otherwise it creates label jobs
 * when printing is requested. It then stores the movements without transfer account and runs the
 * direct executor, and after that stores the movements with transfer account and runs the transfer
 * executor. InitialisiereBucher hands the database access to both executors, the movement filler
 * and the label job creator. Helper failures surface as Buchungsfehler, and the closing work
 * deletes the booking's movements again.
 */
using System;
using ElvoNex.Datenzugriff;
using Implementationen.Buchungen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherVerteilung : BucherBasis<IBuchungVerteilung, IBuchungsparameterVerteilung, BuchungsergebnisVerteilung, IAusfuehrerVerteilung>
    {
        private readonly IWabeFuellerVerteilung _WabeFueller;
        private readonly IAusfuehrerVerteilung _SpAusfuehrerVerteilung;
        private readonly IAusfuehrerVerteilung _SpAusfuehrerVerteilungTransfer;
        private readonly IErstelleDjobsAusWabeListe _ErstelleDjobsAusWabeListe;
        /// <summary>
        /// This is copied from the booking when the movement list is built, and read later when
        /// labels are created.
        /// </summary>
        private bool _DruckeEtiketten;
        /// <summary>
        /// Set by _FuelleWarenbewegungstabelle. In this class it is only checked for elements and
        /// passed to the label job creator.
        /// </summary>
        private System.Collections.Generic.IList<Wabe> _WabeListe;

        /// <summary>
        /// Uses the default movement filler and the default label job creator.
        /// </summary>
        public BucherVerteilung(IBuchungVerteilung buchung) : this(buchung, new WabeFuellerVerteilung(), new ErstelleDjobsAusWabeListe())
        {
        }

        public BucherVerteilung(IBuchungVerteilung buchung, IWabeFuellerVerteilung wabeFueller, IErstelleDjobsAusWabeListe erstelleDjobsAusWabeListe) : base(buchung)
        {
            _WabeFueller = wabeFueller;
            _ErstelleDjobsAusWabeListe = erstelleDjobsAusWabeListe;
            
            // The factory supplies one executor for bookings without transfer account and one for
            // bookings with a transfer account.
            var erzeuger = new SpAusfuehrerFabrik<IBuchungsparameterVerteilung, BuchungsergebnisVerteilung>();
            _SpAusfuehrerVerteilung = erzeuger.ErzeugeSpAusfuehrerFuerVerteilungOhneTransferkonto();
            _SpAusfuehrerVerteilungTransfer =
                erzeuger.ErzeugeSpAusfuehrerFuerVerteilungMitTransferkonto();
        }

        /// <summary>
        /// Null goes to the base as executor because _Buche chooses between the two executors
        /// passed here.
        /// </summary>
        public BucherVerteilung(IBuchungVerteilung buchung, IBuchungsparameterVerteilung buchungsparameter, IAusfuehrerVerteilung spAusfuehrer,
            IAusfuehrerVerteilung spAusfuehrerTransfer, IWabeFuellerVerteilung wabeFueller, IErstelleDjobsAusWabeListe erstelleDjobsAusWabeListe) : base(buchung, buchungsparameter, null)
        {
            _WabeFueller = wabeFueller;
            _ErstelleDjobsAusWabeListe = erstelleDjobsAusWabeListe;
            _SpAusfuehrerVerteilung = spAusfuehrer;
            _SpAusfuehrerVerteilungTransfer = spAusfuehrerTransfer;
        }

        #region Overrides of BucherBasis<IBuchungVerteilung,IBuchungsparameterVerteilung,BuchungsergebnisVerteilung,IAusfuehrerVerteilung>

        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            // _SpAusfuehrer is null until _Buche assigns one of the two executors, so both get
            // the database access here.
            _SpAusfuehrerVerteilung.InitialisiereAusfuehrer(dbZugriff);
            _SpAusfuehrerVerteilungTransfer.InitialisiereAusfuehrer(dbZugriff);
            _WabeFueller.Initialisiere(dbZugriff);
            _ErstelleDjobsAusWabeListe.Initialisiere(dbZugriff);
        }

        protected override void _ErzeugeBuchungsparameter()
        {
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterVerteilung();
            }

            _Buchungsparameter.PcName = _Buchung.PcName;
            _Buchungsparameter.Lieferschein = _Buchung.DruckeLieferschein ? (byte) 1 : (byte) 0;
            _Buchungsparameter.NegativerBestandErlaubt = _Buchung.NegativerBestandErlaubt;
        }

        protected override void _Buche()
        {
            _FuelleWarenbewegungstabelle();
            
            // With no movements nothing further happens: no labels are created, no movements are
            // stored and neither executor runs.
            if (!_WabeListe.HatElemente()) {
                return;
            }

            // Label jobs are created before any executor runs, so a label error stops the booking
            // before either database pass.
            _ErstelleEtiketten();
            _FuelleWarenbewegungstabelleFuerDirektbuchungen();

            // The direct pass runs first. Transfer movements are stored only after it has
            // returned, because an exception from it leaves _Buche.
            _SpAusfuehrer = _SpAusfuehrerVerteilung;
            base._FuehreSpAus();

            _FuelleWarenbewegungstabelleFuerTransferbuchungen();
            // After _Buche finishes, _SpAusfuehrer still points at the transfer executor.
            _SpAusfuehrer = _SpAusfuehrerVerteilungTransfer;
            base._FuehreSpAus();
        }

        private void _FuelleWarenbewegungstabelleFuerDirektbuchungen()
        {
            var fehler = _WabeFueller.SpeichereWarenbewegungenOhneTransferkonto(_Buchung);
            // If the error object holds errors, it becomes a Buchungsfehler carrying its text,
            // which aborts the booking before the direct executor runs.
            if (fehler.HatFehler())
            {
                throw new Buchungsfehler(fehler.ToString());
            }
        }

        private void _FuelleWarenbewegungstabelleFuerTransferbuchungen()
        {
            // A failure here aborts the booking after the direct pass has already run.
            var fehler = _WabeFueller.SpeichereWarenbewegungenMitTransferkonto(_Buchung);
            if (fehler.HatFehler())
            {
                throw new Buchungsfehler(fehler.ToString());
            }
        }

        private void _FuelleWarenbewegungstabelle()
        {
            try
            {
                // The print flag is captured here and kept for _ErstelleEtiketten.
                _DruckeEtiketten = _Buchung.DruckeEtikett;
                _WabeListe = _WabeFueller.ErstelleWarenbewegungslisteAus(_Buchung);
            }
            catch (System.Exception exception)
            {
                // Any exception from building the list becomes a Buchungsfehler whose message
                // holds the full exception text, including its stack trace.
                throw new Buchungsfehler(exception.ToString());
            }
        }

        private void _ErstelleEtiketten()
        {
            if (!_WabeListe.HatElemente())
            {
                return;
            }

            try
            {
                // Without the print flag no label jobs are created, and the booking continues.
                if (!_DruckeEtiketten)
                {
                    return;
                }

                // _Buchung.Parameter and the movement list go to the job creator. Errors, whether
                // reported in the error object or thrown, leave this method as Buchungsfehler.
                var fehler = _ErstelleDjobsAusWabeListe.ErstelleEtikettenJobs(_Buchung.Parameter, _WabeListe);
                if (fehler.HatFehler())
                {
                    throw new Buchungsfehler(fehler.ToString());
                }
            }
            catch (System.Exception exception)
            {
                throw new Buchungsfehler(exception.ToString());
            }
        }

        protected override void _FuehreAbschlussarbeitenAus()
        {
            // Deletes the movements stored for this booking; a reported error is thrown as
            // Buchungsfehler.
            var fehlerObjekt = _WabeFueller.LoescheWarenbewegungenFuer(_Buchung);
            if (fehlerObjekt.HatFehler())
            {
                throw new Buchungsfehler(fehlerObjekt.ToString());
            }
        }

        #endregion
    }
}
