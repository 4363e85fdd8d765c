/*
 * Holds the values for booking stock receipt from returns: date, flags, the supplier's answer, the
 * stock branch key and the keys of the returns it covers.
 */
using System;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterZugangFuerRetoure
    {
        DateTime BuchDatum { get; set; }

        bool Gutschrift { get; set; }

        string Lieferantenantwort { get; set; }

        int KeyFiliBestand { get; set; }

        bool BestandGebucht { get; set; }

        bool Kundeinformiert { get; set; }

        IList<int> RetourenKeys { get; set; }
    }
}
