/*
 * Runs ipos_buch_zugangabgang through the generic executor with its parameter and result types.
 * The class adds only the procedure name and constructors.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Books with the stored procedure ipos_buch_zugangabgang.
    /// </summary>
    public class AusfuehrerZugangAbgang : SpAusfuehrer<IBuchungsparameterZugangAbgang, BuchungsergebnisZugangAbgang>, IAusfuehrerZugangAbgang
    {
        public AusfuehrerZugangAbgang()
        {
        }

        public AusfuehrerZugangAbgang(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_zugangabgang";
        }
    }
}
