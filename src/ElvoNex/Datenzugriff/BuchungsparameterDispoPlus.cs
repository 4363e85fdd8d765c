/*
 * Header values of the procedure plus positions typed as IBuchungsparameterDispoPlusPosition, so
 * any implementation of that interface can be passed. Nothing is validated: unset values keep
 * their type defaults and Positionen stays null.
 */
using System;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_dispoplus.
    /// </summary>
    public class BuchungsparameterDispoPlus : IBuchungsparameterDispoPlus
    {
        public int KeyAgru { get; set; }

        public byte KeyAaus { get; set; }

        /// <summary>
        /// KeyLief, KeyWgru, KeyFarbe, KeyHerst, KeySaison and KeyVert may be null; KeyAgru and
        /// KeyAaus may not.
        /// </summary>
        public int? KeyLief { get; set; }

        public DateTime Liefertermin { get; set; }

        public int Bestellnummer { get; set; }

        public short LfdNr { get; set; }

        public int? KeyWgru { get; set; }

        public int? KeyFarbe { get; set; }

        public int? KeyHerst { get; set; }

        public int? KeySaison { get; set; }

        public byte Lieferschein { get; set; }

        public string Waehrung { get; set; }

        public bool Saisonkurs { get; set; }

        public DateTime Buchungsdatum { get; set; }

        public bool Laptopimport { get; set; }

        public string Katalognummer { get; set; }

        public int? KeyVert { get; set; }

        public IList<IBuchungsparameterDispoPlusPosition> Positionen { get; set; }
    }
}
