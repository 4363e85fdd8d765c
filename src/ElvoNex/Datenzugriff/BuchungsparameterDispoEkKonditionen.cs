/*
 * Header values plus a position list for the procedure. Mandant is a byte here, while the
 * MengenKorrektur parameters use int. Positionen is not created here and stays null until set.
 */
using System;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_dispoekkonditionen.
    /// </summary>
    public class BuchungsparameterDispoEkKonditionen : IBuchungsparameterDispoEkKonditionen
    {
        public byte Mandant { get; set; }

        public int BestNr { get; set; }

        public int KeyAgru { get; set; }

        public byte KeyAaus { get; set; }

        public short LfdNr { get; set; }

        public string Waehrung { get; set; }

        public IList<BuchungsparameterDispoEkKonditionenPosition> Positionen { get; set; }
    }
}
