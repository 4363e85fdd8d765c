/*
 * Splits a Vert distribution across the given Fili list into WabeGroesseMitZielfilialen entries,
 * each pairing a size with target branches.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using ElvoNex.Implementationen.Artikelverwaltung.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IWabeManuelleEingabeZerleger
    {
        IList<WabeGroesseMitZielfilialen> ErmittleGroessenMitZielfilialen(IList<Fili> filialen, Vert verteilung);
    }
}
