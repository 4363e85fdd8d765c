using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Draws new keys from the one counter it was made for.
    /// </summary>
    public interface ISchluesselGenerator
    {
        void InitialisiereSchluesselGenerator(IDbZugriff dbZugriff);

        int HoleSchluesselFuer(ServerParameter serverParameter);
    }
}
