/*
 * Executor that maps LagerRetourenFilialverschiebung parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerLagerRetourenFilialverschiebung : ISpAusfuehrer<IBuchungsparameterLagerRetourenFilialverschiebung, BuchungsergebnisLagerRetourenFilialverschiebung>
    {
    }
}
