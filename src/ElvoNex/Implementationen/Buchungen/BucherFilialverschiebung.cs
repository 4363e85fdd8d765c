/*
 * Books a move of stock between branches with one of two executors: one for a transfer account and
 * one for a direct move. Both executors are set up at construction and initialised together.
 * _Buche then picks one per booking from UeberTransferkontoBuchen before handing over to the base
 * flow. On any exception the chosen executor's close-out runs before the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherFilialverschiebung :
        BucherBasis<IBuchungFilialverschiebung,
                    IBuchungsparameterFilialverschiebung,
                    BuchungsergebnisFilialverschiebung,
                    IAusfuehrerFilialverschiebung>
    {
        private readonly IAusfuehrerFilialverschiebung _SpAusfuehrerTransferausgang;
        
        private readonly IAusfuehrerFilialverschiebung _SpAusfuehrerFilialverschiebung;

        public BucherFilialverschiebung(IBuchungFilialverschiebung buchung)
            : base (buchung)
        {
            // The one-argument constructor builds both executors from the factory. The base class
            // receives no executor here, because _Buche assigns one later.
            var fabrik = new SpAusfuehrerFabrik<IBuchungsparameterFilialverschiebung, BuchungsergebnisFilialverschiebung>();

            _SpAusfuehrerTransferausgang = fabrik.ErzeugeSpAusfuehrerFuerFilialverschiebungUeberTransferkonto();
            _SpAusfuehrerFilialverschiebung = fabrik.ErzeugeSpAusfuehrerFuerFilialverschiebungOhneTransferkonto();
        }

        public BucherFilialverschiebung(IBuchungFilialverschiebung buchung,
                                        IBuchungsparameterFilialverschiebung buchungsparameter,
                                        IAusfuehrerFilialverschiebung ausfuehrerTransfer,
                                        IAusfuehrerFilialverschiebung ausfuehrerDirekt)
            : base (buchung, buchungsparameter, ausfuehrerDirekt)
        {
            _SpAusfuehrerTransferausgang = ausfuehrerTransfer;
            _SpAusfuehrerFilialverschiebung = ausfuehrerDirekt;
        }
        
        /// <summary>
        /// Both executors are initialised, because which one is used is only decided later, in
        /// _Buche.
        /// </summary>
        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            _SpAusfuehrerFilialverschiebung.InitialisiereAusfuehrer(dbZugriff);
            _SpAusfuehrerTransferausgang.InitialisiereAusfuehrer(dbZugriff);
        }

        protected override void _ErzeugeBuchungsparameter()
        {
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterFilialverschiebung();
            }

            _Buchungsparameter.PcName = _Buchung.PcName;
            _Buchungsparameter.Lieferschein = _Buchung.DruckeLieferschein ? (byte)1 : (byte)0;
            // This value is passed on as is, while Lieferschein is converted to 1 or 0.
            _Buchungsparameter.NegativerBestandErlaubt = _Buchung.NegativerBestandErlaubt;
            // Copying into a new list means that later adds or removes on the booking's list do
            // not change the parameters.
            _Buchungsparameter.Positionen = new List<BuchungFilialverschiebungPosition>(_Buchung.Positionen);
        }

        protected override void _Buche()
        {
            // A null booking, or one with null or empty positions, returns without booking
            // anything and without any error.
            if (!_IstDieBuchungGueltig())
            {
                return;
            }

            // The choice must be made before base._Buche, because the base flow works with
            // _SpAusfuehrer.
            _SpAusfuehrer = (_Buchung.UeberTransferkontoBuchen) 
                ? _SpAusfuehrerTransferausgang
                : _SpAusfuehrerFilialverschiebung;

            try
            {
                base._Buche();
            }
            catch (Exception)
            {
                // Close-out runs on the executor chosen above, and then the original exception
                // continues upward unchanged.
                _FuehreAbschlussarbeitenAus();
                throw;
            }
        }
        
        private bool _IstDieBuchungGueltig()
        {
            return _Buchung != null &&
                   _Buchung.Positionen != null &&
                   _Buchung.Positionen.Any();
        }

        protected override void _FuehreAbschlussarbeitenAus()
        {
            _SpAusfuehrer?.FuehreAbschlussarbeitenAus();
        }
    }
}
