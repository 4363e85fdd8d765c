using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_swrerzeugefedasgg.
    /// </summary>
    public class BuchungsparameterSwrErzeugeFedasGg : IBuchungsparameterSwrErzeugeFedasGg
    {
        public string FedasGg { get; set; }

        public string FedasRefGg { get; set; }

        public string Herkunft { get; set; }
    }
}
