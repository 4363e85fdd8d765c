/*
 * Books a transfer receipt made up of several positions. _ErzeugeBuchungsparameter copies the PC
 * name, the delivery-note flag as a byte and a copy of the position list into the parameters.
 * _Buche skips the whole booking when there are no positions. Otherwise it runs the base booking;
 * if that fails, it runs the executor's closing work and rethrows. InitialisiereBucher keeps any
 * executor supplied to the constructor and hands it the database access.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using Implementationen.Buchungen;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherTransfereingang : BucherBasis<IBuchungTransfereingang, IBuchungsparameterTransfereingang, BuchungsergebnisTranfereingang, IAusfuehrerTransfereingang>
    {
        public BucherTransfereingang(IBuchungTransfereingang buchung) : base(buchung)
        {
        }

        public BucherTransfereingang(IBuchungTransfereingang buchung, IBuchungsparameterTransfereingang buchungsparameter, IAusfuehrerTransfereingang spAusfuehrer) : base(buchung, buchungsparameter, spAusfuehrer)
        {
        }

        #region Overrides of BucherBasis<IBuchungTransfereingang,IBuchungsparameterTransfereingang>

        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            // An executor supplied to the constructor is kept; the one-argument constructor
            // supplies none, so one is created here.
            _SpAusfuehrer = _SpAusfuehrer ?? new AusfuehrerTransfereingang();
            _SpAusfuehrer.InitialisiereAusfuehrer(dbZugriff);
        }

        protected override void _ErzeugeBuchungsparameter()
        {
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterTranfereingang();
            }

            _Buchungsparameter.PcName = _Buchung.PcName;
            // True gives 1 and false gives 0.
            _Buchungsparameter.Lieferschein = _Buchung.DruckeLieferschein ? (byte) 1 : (byte) 0;
            // The new list copies the booking's positions, so later changes to the booking's list
            // do not reach the parameters. A null Positionen makes this List constructor throw
            // ArgumentNullException.
            _Buchungsparameter.Positionen = new List<BuchungTransfereingangPosition>(_Buchung.Positionen);
        }

        protected override void _Buche()
        {
            // A null booking, a null position list or an empty list ends the booking silently;
            // neither the base booking nor the closing work runs.
            if (!_IstDieBuchungGueltig())
            {
                return;
            }

            try
            {
                base._Buche();
            }
            catch (System.Exception)
            {
                // On failure the executor's closing work runs first, and then the bare throw
                // rethrows the original exception with its stack trace intact.
                _FuehreAbschlussarbeitenAus();
                throw;
            }
        }
        #endregion

        private bool _IstDieBuchungGueltig()
        {
            // Any() is true as soon as one position exists: one position gives true, zero
            // positions give false.
            return _Buchung != null && _Buchung.Positionen != null && _Buchung.Positionen.Any();
        }

        /// <summary>
        /// Does nothing when no executor is set.
        /// </summary>
        protected override void _FuehreAbschlussarbeitenAus()
        {
            _SpAusfuehrer?.FuehreAbschlussarbeitenAus();
        }
    }
}
