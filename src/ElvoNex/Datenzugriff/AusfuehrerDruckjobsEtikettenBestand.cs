/*
 * Binds the generic executor to ipos_buch_prnj_etiketten_bestand_create with its parameter and
 * result types. The second constructor forwards an IDbZugriff to SpAusfuehrer; the class only adds
 * the procedure name.
 */
using ElvoNex.Datenzugriff.ParameterObjekte;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Creates print jobs with the stored procedure ipos_buch_prnj_etiketten_bestand_create.
    /// </summary>
    public class AusfuehrerDruckjobsEtikettenBestand : SpAusfuehrer<IBuchungsparameterDruckjobsEtikettenBestand, BuchungsergebnisDruckjobsEtikettenBestand>, IAusfuehrerDruckjobsEtikettenBestand
    {
        public AusfuehrerDruckjobsEtikettenBestand()
        {
        }

        public AusfuehrerDruckjobsEtikettenBestand(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_prnj_etiketten_bestand_create";
        }
    }
}
