/*
 * Binds the generic executor to ipos_buch_prnj_etiketten_create with its parameter and result
 * types. The only own content is the procedure name, plus a constructor forwarding an IDbZugriff.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Creates print jobs with the stored procedure ipos_buch_prnj_etiketten_create.
    /// </summary>
    public class AusfuehrerDruckjobsEtiketten : SpAusfuehrer<IBuchungsparameterDruckjobsEtiketten, BuchungsergebnisDruckjobsEtiketten>, IAusfuehrerDruckjobsEtiketten
    {
        public AusfuehrerDruckjobsEtiketten()
        {
        }

        public AusfuehrerDruckjobsEtiketten(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_prnj_etiketten_create";
        }
    }
}
