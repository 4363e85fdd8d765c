/*
 * Runs one Preislage correction booking for the given keyAgru and keyAaus. Each call builds a
 * fresh booking and booker through the two public factory delegates, books, and returns the
 * booking's errors. The booker is handed the database access only when InitialisiereKorrigierer
 * stored one. The factory fields can be reassigned to supply other booking or booker
 * implementations.
 */
using System;
using System.Linq.Expressions;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class AuswertungspreiseKorrigiererPreislage : IAuswertungspreiseKorrigiererPreislage
    {
        private IBuchungSwrPreislagenAktualisieren _Buchung;
        private IBucherPreislagenKorrektur _Bucher;
        private IDbZugriff _DbZugriff;

        public void InitialisiereKorrigierer(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
        }

        public FehlerObjekt AktualisiereAuswertungsdaten(ServerParameter serverParameter, int keyAgru, byte keyAaus)
        {
            _Buchung = ErzeugeBuchung(serverParameter, keyAgru, keyAaus);
            _Bucher = ErzeugeBucher(_Buchung);
            if (_DbZugriff != null)
                _Bucher.InitialisiereBucher(_DbZugriff);
            _Bucher.Buche();

            // A null Buchungsfehler becomes an empty FehlerObjekt, so callers always get an object
            // they can test with HatFehler.
            return _Bucher.Buchungsergebnis.Buchungsfehler ?? new FehlerObjekt();
        }

        public Func<ServerParameter, int, byte, IBuchungSwrPreislagenAktualisieren> ErzeugeBuchung =
            (serverParameter, keyAgru, keyAaus) =>
            new BuchungPreislagenKorrektur { Parameter = serverParameter, KeyAgru = keyAgru, KeyAaus = keyAaus };

        public Func<IBuchungSwrPreislagenAktualisieren, IBucherPreislagenKorrektur> ErzeugeBucher =
            (buchung) =>
            new BucherPreislagenKorrektur(buchung);

    }
}
