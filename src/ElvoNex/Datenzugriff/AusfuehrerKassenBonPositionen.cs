/*
 * Binds the generic executor to ipos_buch_kassenbonpositionen with its parameter and result types.
 * The only own content is the procedure name, plus a constructor forwarding an IDbZugriff.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Books with the stored procedure ipos_buch_kassenbonpositionen.
    /// </summary>
    public class AusfuehrerKassenBonPositionen : SpAusfuehrer<IBuchungsparameterKassenBonPositionen, BuchungsergebnisKassenBonPositionen>, IAusfuehrerKassenBonPositionen
    {
        public AusfuehrerKassenBonPositionen()
        {
        }

        public AusfuehrerKassenBonPositionen(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_kassenbonpositionen";
        }
    }
}
