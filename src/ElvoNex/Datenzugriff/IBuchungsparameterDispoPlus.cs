/*
 * Declares the values of a DispoPlus booking: article, supplier, delivery date, order number,
 * optional grouping keys, currency settings and a list of positions.
 */
using System;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterDispoPlus
    {
        int KeyAgru { get; set; }

        byte KeyAaus { get; set; }

        /// <summary>
        /// KeyLief, KeyWgru, KeyFarbe, KeyHerst, KeySaison and KeyVert are nullable, so they may be
        /// left out.
        /// </summary>
        int? KeyLief { get; set; }

        DateTime Liefertermin { get; set; }

        int Bestellnummer { get; set; }

        short LfdNr { get; set; }

        int? KeyWgru { get; set; }

        int? KeyFarbe { get; set; }

        int? KeyHerst { get; set; }

        int? KeySaison { get; set; }

        byte Lieferschein { get; set; }

        string Waehrung { get; set; }

        bool Saisonkurs { get; set; }

        DateTime Buchungsdatum { get; set; }

        bool Laptopimport { get; set; }

        string Katalognummer { get; set; }

        int? KeyVert { get; set; }

        IList<IBuchungsparameterDispoPlusPosition> Positionen { get; set; }
    }
}
