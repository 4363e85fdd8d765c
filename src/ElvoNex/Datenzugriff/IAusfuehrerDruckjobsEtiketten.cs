/*
 * Executor that maps DruckjobsEtiketten parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerDruckjobsEtiketten : ISpAusfuehrer<IBuchungsparameterDruckjobsEtiketten, BuchungsergebnisDruckjobsEtiketten>
    {
    }
}
