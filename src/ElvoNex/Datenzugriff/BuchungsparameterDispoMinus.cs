/*
 * Header values plus an interface-typed position list for the procedure, with no checks or
 * defaults. Among the Fs-prefixed fields, FsNummer and FsAnzahl may be null, while FsName and
 * FsEan are strings.
 */
using System;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_dispominus.
    /// </summary>
    public class BuchungsparameterDispoMinus : IBuchungsparameterDispoMinus
    {
        public int KeyAgru { get; set; }

        public byte KeyAaus { get; set; }

        public int KeyFili { get; set; }

        public string Memo { get; set; }

        public DateTime Buchungsdatum { get; set; }

        public bool Laptopimport { get; set; }

        public string FsName { get; set; }

        public byte? FsNummer { get; set; }

        public int? FsAnzahl { get; set; }

        public string FsEan { get; set; }

        public IList<IBuchungsparameterDispoMinusPosition> Positionen { get; set; }
    }
}
