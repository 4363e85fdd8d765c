/*
 * Runs ipos_buch_wareneingang through the generic executor with its parameter and result types.
 * The class adds only the procedure name and constructors.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Books with the stored procedure ipos_buch_wareneingang.
    /// </summary>
    public class AusfuehrerWareneingang : SpAusfuehrer<IBuchungsparameterWareneingang, BuchungsergebnisWareneingang>, IAusfuehrerWareneingang
    {
        public AusfuehrerWareneingang()
        {
        }

        public AusfuehrerWareneingang(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_wareneingang";
        }
    }
}
