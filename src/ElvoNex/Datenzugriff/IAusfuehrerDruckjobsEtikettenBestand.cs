/*
 * Executor that maps DruckjobsEtikettenBestand parameters, taken from the ParameterObjekte
 * namespace, to their result type.
 */
using ElvoNex.Datenzugriff.ParameterObjekte;

namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerDruckjobsEtikettenBestand : ISpAusfuehrer<IBuchungsparameterDruckjobsEtikettenBestand, BuchungsergebnisDruckjobsEtikettenBestand>
    {
    }
}
