/*
 * Holds the three strings FedasGg, FedasRefGg and Herkunft for one booking call.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterSwrErzeugeFedasGg
    {
        string FedasGg { get; set; }

        string FedasRefGg { get; set; }

        string Herkunft { get; set; }
    }
}
