/*
 * Binds the generic executor to ipos_buch_verkauffurnituren with its parameter and result types.
 * The only own content is the procedure name, plus a constructor forwarding an IDbZugriff.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Books with the stored procedure ipos_buch_verkauffurnituren.
    /// </summary>
    public class AusfuehrerVerkaufFurnituren : SpAusfuehrer<IBuchungsparameterVerkaufFurnituren, BuchungsergebnisVerkaufFurnituren>, IAusfuehrerVerkaufFurnituren
    {
        public AusfuehrerVerkaufFurnituren()
        {
        }

        public AusfuehrerVerkaufFurnituren(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_verkauffurnituren";
        }
    }
}
