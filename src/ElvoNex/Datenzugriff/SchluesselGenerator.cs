using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Draws new keys from the counter of one table in dbo.schluessel (e.g. "wabu"), through
    /// SchluesselGeneratorBasis; each call uses up one value.
    /// </summary>
    public class SchluesselGenerator : ISchluesselGenerator
    {
        private readonly string _Tabelle;
        private readonly ISchluesselGeneratorBasis _SchluesselGeneratorBasis;

        public SchluesselGenerator(string tabelle)
            : this(tabelle, new SchluesselGeneratorBasis())
        {
        }

        public SchluesselGenerator(string tabelle, ISchluesselGeneratorBasis schluesselGeneratorBasis)
        {
            _Tabelle = tabelle;
            _SchluesselGeneratorBasis = schluesselGeneratorBasis;
        }

        public void InitialisiereSchluesselGenerator(IDbZugriff dbZugriff)
        {
            _SchluesselGeneratorBasis.Initialisiere(dbZugriff);
        }

        public int HoleSchluesselFuer(ServerParameter serverParameter)
        {
            return _SchluesselGeneratorBasis.HoleSchluesselFuer(serverParameter, _Tabelle);
        }
    }
}
