/*
 * Declares the values of an AbgangFuerKundenretoure booking: article keys, branch, quantity,
 * prices, person, an optional KeyKund and BonNr.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterAbgangFuerKundenretoure
    {
        int KeyAgru { get; set; }

        byte KeyAaus { get; set; }

        int KeyFili { get; set; }

        byte KeyPosRef { get; set; }

        decimal Menge { get; set; }

        decimal VkIst { get; set; }

        decimal EkNetto { get; set; }

        decimal EkBrutto { get; set; }

        int KeyPers { get; set; }

        int? KeyKund { get; set; }

        int BonNr { get; set; }
    }
}
