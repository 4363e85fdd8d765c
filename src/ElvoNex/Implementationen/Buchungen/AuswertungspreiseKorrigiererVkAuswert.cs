/*
 * Runs one VkAuswert correction booking for the given keyAgru and keyAaus. Each call builds a
 * fresh booking and booker through the public factory delegates, books, and returns the booking's
 * errors. The booker is initialised with the database access only when InitialisiereKorrigierer
 * stored one. Unlike the Preislage corrector, the booking here also receives a start date.
 */
using System;
using System.Linq.Expressions;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class AuswertungspreiseKorrigiererVkAuswert : IAuswertungspreiseKorrigiererVkAuswert
    {
        private IBuchungUpdateBkorAuswertungsdaten _Buchung;
        private IBucherVkAuswertKorrektur _Bucher;
        private IDbZugriff _DbZugriff;

        public void InitialisiereKorrigierer(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
        }

        public FehlerObjekt AktualisiereAuswertungsdaten(ServerParameter serverParameter, int keyAgru, byte keyAaus)
        {
            // The start date passed to the factory is the local current time at the moment of this
            // call.
            _Buchung = ErzeugeBuchung(serverParameter, keyAgru, keyAaus, DateTime.Now);
            _Bucher = ErzeugeBucher(_Buchung);
            if (_DbZugriff != null)
                _Bucher.InitialisiereBucher(_DbZugriff);
            _Bucher.Buche();

            // A null Buchungsfehler is turned into an empty FehlerObjekt, which callers read as
            // success.
            return _Bucher.Buchungsergebnis.Buchungsfehler ?? new FehlerObjekt();
        }

        /// <summary>
        /// The booking's AbDatum is the abDatum argument.
        /// </summary>
        public Func<ServerParameter, int, byte, DateTime, IBuchungUpdateBkorAuswertungsdaten> ErzeugeBuchung =
            (serverParameter, keyAgru, keyAaus, abDatum) =>
            new BuchungVkAuswertKorrektur { Parameter = serverParameter, KeyAgru = keyAgru, KeyAaus = keyAaus, AbDatum = abDatum };

        public Func<IBuchungUpdateBkorAuswertungsdaten, IBucherVkAuswertKorrektur> ErzeugeBucher =
            (buchung) =>
            new BucherVkAuswertKorrektur(buchung);

    }
}
