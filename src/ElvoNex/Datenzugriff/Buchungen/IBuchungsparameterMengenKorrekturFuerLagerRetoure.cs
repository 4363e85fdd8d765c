/*
 * Settable client, editor and position list that every parameter object of this correction booking
 * must expose.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff.Buchungen
{
    public interface IBuchungsparameterMengenKorrekturFuerLagerRetoure
    {
        int Mandant { get; set; }

        short Editor { get; set; }

        IList<BuchungMengenKorrekturFuerLagerRetourePosition> Positionen { get; set; }
    }
}
