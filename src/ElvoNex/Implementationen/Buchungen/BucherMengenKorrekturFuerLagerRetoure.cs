/*
 * Books quantity corrections for warehouse returns through a single executor. An empty or null
 * booking counts as an immediate success, and the executor is never called. Otherwise the client
 * and editor from ServerParameter and the positions go to the executor. Its Buchungsfehler then
 * decides between success and failure.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.Buchungen;
using GlobaleDefinitionen;
using System.Linq;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherMengenKorrekturFuerLagerRetoure : IBucherMengenKorrekturFuerLagerRetoure
    {
        private readonly IAusfuehrerMengenKorrekturFuerLagerRetoure _SpAusfuehrer;

        /// <summary>
        /// Without an argument, the default AusfuehrerMengenKorrekturFuerLagerRetoure is used. The
        /// second constructor lets another executor be passed in.
        /// </summary>
        public BucherMengenKorrekturFuerLagerRetoure()
            : this(new AusfuehrerMengenKorrekturFuerLagerRetoure())
        {
        }

        public BucherMengenKorrekturFuerLagerRetoure(IAusfuehrerMengenKorrekturFuerLagerRetoure spAusfuehrer)
        {
            _SpAusfuehrer = spAusfuehrer;
        }

        public void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            _SpAusfuehrer.InitialisiereAusfuehrer(dbZugriff);
        }

        public Ergebnis Buche(ServerParameter serverParameter, IBuchungMengenKorrekturFuerLagerRetoure buchung)
        {
            // The double negation reads as "has positions". Only then is anything sent to the
            // database.
            if (!_KeineBuchungspositionenEnthalten(buchung))
            {
                return _Buche(serverParameter, buchung);
            }
            else
            {
                return Ergebnis.Erfolg();
            }
        }

        /// <summary>
        /// This returns true for null input, and also when the booking has no positions; a
        /// negative quantity is a correction like any other.
        /// </summary>
        private bool _KeineBuchungspositionenEnthalten(IBuchungMengenKorrekturFuerLagerRetoure buchung)
        {
            if (buchung != null &&
                buchung.Positionen != null)
            {
                return !buchung.Positionen.Any();
            }
            return true;
        }

        private Ergebnis _Buche(ServerParameter serverParameter, IBuchungMengenKorrekturFuerLagerRetoure buchung)
        {
            var buchungsparameter = _ErstelleBuchungsparameterAus(serverParameter, buchung);
            var buchungsergebnis = _SpAusfuehrer.Execute(serverParameter, buchungsparameter);

            // The errors are passed on unchanged inside the failed Ergebnis, so the caller sees
            // the executor's own messages.
            if (!buchungsergebnis.Buchungsfehler.HatFehler())
            {
                return Ergebnis.Erfolg();
            }
            return Ergebnis.Fehlschlag(buchungsergebnis.Buchungsfehler);
        }

        private IBuchungsparameterMengenKorrekturFuerLagerRetoure _ErstelleBuchungsparameterAus(ServerParameter serverParameter, IBuchungMengenKorrekturFuerLagerRetoure buchung)
        {
            // The positions are handed over as the same list, not as a copy.
            return new BuchungsparameterMengenKorrekturFuerLagerRetoure()
            {
                Mandant = serverParameter.Mandant,
                Editor = serverParameter.Editor,
                Positionen = buchung.Positionen
            };
        }
    }
}
