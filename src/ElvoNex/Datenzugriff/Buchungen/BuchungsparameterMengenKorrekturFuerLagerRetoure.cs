/*
 * Plain settable holder for the interface's client, editor and positions. Positionen is never
 * created here, so it stays null until a caller sets it.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff.Buchungen
{
    /// <summary>
    /// The values of the procedure ipos_buch_mengenkorrekturfuerlagerretoure.
    /// </summary>
    public class BuchungsparameterMengenKorrekturFuerLagerRetoure : IBuchungsparameterMengenKorrekturFuerLagerRetoure
    {
        public int Mandant { get; set; }

        public short Editor { get; set; }

        public IList<BuchungMengenKorrekturFuerLagerRetourePosition> Positionen { get; set; }
    }
}
