using System.Collections.Generic;

namespace ElvoNex.Implementationen.Artikelverwaltung.Buchungen
{
    /// <summary>
    /// One size of a distribution entered by hand with the keys of the branches it goes to.
    /// </summary>
    public class WabeGroesseMitZielfilialen
    {
        public string Groesse { get; set; }

        public IList<int> Zielfilialen { get; set; }
    }
}
