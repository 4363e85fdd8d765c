using System;
using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public partial class BuchungswandlerFuerEmpfangStorno
    {
        /// <summary>
        /// A booking of the requested type with the parameters, a new PC name from the editor, the
        /// delivery-note flag of the settings and no positions. All receipt cancellations derive
        /// from BuchungTransfereingangStorno, whose setters are filled here.
        /// </summary>
        protected T _ErstelleLeereBuchung<T>()
            where T : class, IBuchungTransfereingangStorno
        {
            var buchung = Activator.CreateInstance<T>() as BuchungTransfereingangStorno;
            buchung.Parameter = _ServerParameter;
            buchung.PcName = _PcNameErsteller.Erstelle(_ServerParameter.Editor);
            buchung.DruckeLieferschein = _Buchungseinstellungen.DruckVorgabe.Lieferschein;
            buchung.Positionen = new List<BuchungTransfereingangPosition>();
            return buchung as T;
        }
    }
}
