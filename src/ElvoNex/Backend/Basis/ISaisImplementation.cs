/*
 * Contract that takes a database access and then, given server parameters, gives back the Sais for
 * a newly created record.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Backend.Basis
{
    public interface ISaisImplementation
    {
        void InitialisiereImplementation(IDbZugriff dbZugriff);

        Sais ErmittleSaisonBeiNeuanlage(ServerParameter parameter);
    }
}
