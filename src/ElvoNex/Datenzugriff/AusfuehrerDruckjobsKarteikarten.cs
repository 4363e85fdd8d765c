/*
 * Binds the generic executor to ipos_buch_prnj_kartei_create with its parameter and result types.
 * The only own content is the procedure name, plus a constructor forwarding an IDbZugriff.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Creates print jobs with the stored procedure ipos_buch_prnj_kartei_create.
    /// </summary>
    public class AusfuehrerDruckjobsKarteikarten : SpAusfuehrer<IBuchungsparameterDruckjobsKarteikarten, BuchungsergebnisDruckjobsKarteikarten>, IAusfuehrerDruckjobsKarteikarten
    {
        public AusfuehrerDruckjobsKarteikarten()
        {
        }

        public AusfuehrerDruckjobsKarteikarten(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_prnj_kartei_create";
        }
    }
}
