/*
 * Ties the generic executor to ipos_buch_auswahlruecknahme with its own parameter and result
 * types. It adds nothing but the procedure name and a constructor taking IDbZugriff.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Books with the stored procedure ipos_buch_auswahlruecknahme.
    /// </summary>
    public class AusfuehrerAuswahlRuecknahme : SpAusfuehrer<IBuchungsparameterAuswahlRuecknahme, BuchungsergebnisAuswahlRuecknahme>, IAusfuehrerAuswahlRuecknahme
    {
        public AusfuehrerAuswahlRuecknahme()
        {
        }

        public AusfuehrerAuswahlRuecknahme(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_auswahlruecknahme";
        }
    }
}
