/*
 * Declares the values of a DispoMinus booking: article, branch, memo, date, a Laptopimport flag,
 * optional Fs values and a list of positions.
 */
using System;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterDispoMinus
    {
        int KeyAgru { get; set; }

        byte KeyAaus { get; set; }

        int KeyFili { get; set; }

        string Memo { get; set; }

        DateTime Buchungsdatum { get; set; }

        bool Laptopimport { get; set; }

        string FsName { get; set; }

        /// <summary>
        /// FsNummer and FsAnzahl are nullable, so they can be omitted.
        /// </summary>
        byte? FsNummer { get; set; }

        int? FsAnzahl { get; set; }

        string FsEan { get; set; }

        IList<IBuchungsparameterDispoMinusPosition> Positionen { get; set; }
    }
}
