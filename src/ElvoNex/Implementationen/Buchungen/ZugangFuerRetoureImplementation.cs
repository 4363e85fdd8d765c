using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Interfaces.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Ziel: Implementierung für den WE, der eine Retoure einbucht
    /// </summary>
    public class ZugangFuerRetoureImplementation : BuchungImplementationBasis<BuchungZugangFuerRetoure>, IZugangFuerRetoureService, IBuchungService<BuchungZugangFuerRetoure>
    {
        #region public Methoden

        public ZugangFuerRetoureImplementation()
        {
        }

        public ZugangFuerRetoureImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter)
            : base(factory, buchungsverarbeiter)
        {
        }

        /// <summary>
        /// Ziel: Hole die Schlüssel der gebuchten Retouren
        /// </summary>
        /// <returns>Die Schlüssel der gebuchten Retouren</returns>
        public IList<int> HoleGebuchteRetourenKeys()
        {
            // Returns an empty list, never null, when no results exist or when the first result is
            // of another type.
            if (BuchungsergebnisListe == null || !BuchungsergebnisListe.Any())
                return new List<int>();

            // Only the first booking result is considered.
            var ergebnis = BuchungsergebnisListe.First() as BuchungsergebnisZugangFuerRetoure;
            if (ergebnis == null)
                return new List<int>();

            return ergebnis.RetoureKeys;
        }

        #endregion
    }
}
