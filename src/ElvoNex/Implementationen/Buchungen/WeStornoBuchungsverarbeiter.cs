/*
 * Overrides only the error step of Buchungsverarbeiter. It ignores the display text and adds the
 * name of fnBuchungWurdeAbgelehnt with a null value.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    using GlobaleDefinitionen = global::GlobaleDefinitionen;
    public class WeStornoBuchungsverarbeiter : Buchungsverarbeiter
    {
        #region geerbte Methoden

        protected override void _ErgaenzeFehler(FehlerObjekt fehler, string anzeigetext = "")
        {
            fehler.Add(FehlerNummer.fnBuchungWurdeAbgelehnt.ToString(), null);
        }

        #endregion
    }
}
