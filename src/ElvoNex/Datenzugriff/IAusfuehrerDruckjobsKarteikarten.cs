/*
 * Executor that maps DruckjobsKarteikarten parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerDruckjobsKarteikarten : ISpAusfuehrer<IBuchungsparameterDruckjobsKarteikarten, BuchungsergebnisDruckjobsKarteikarten>
    {
    }
}
