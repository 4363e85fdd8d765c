using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Runs a stored procedure with the values of a parameter object.
    /// </summary>
    public interface ISpAusfuehrer<TParameter, TErgebnis>
    {
        void InitialisiereAusfuehrer(IDbZugriff dbZugriff);

        TErgebnis Execute(ServerParameter serverParameter, TParameter parameter);
    }
}
