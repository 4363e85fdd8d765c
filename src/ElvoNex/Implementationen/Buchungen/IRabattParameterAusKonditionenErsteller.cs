/*
 * Builds ErweiterteRabattParameter from a list of Akek conditions, in one variant for Avw and one
 * for Anb.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IRabattParameterAusKonditionenErsteller
    {
        ErweiterteRabattParameter ErstelleParameterFuerAvwAus(IList<Akek> konditionen);
        ErweiterteRabattParameter ErstelleParameterFuerAnbAus(IList<Akek> konditionen);
    }
}
