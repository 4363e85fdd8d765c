/*
 * Describes generic data access for one row type T. InitialisiereMapper binds the mapper to a
 * database access. Rows can then be read all at once, by filter or singly, and elements can be
 * saved or deleted singly or by filter, each call taking the server parameters. Errors are read
 * through AktuelleFehlermeldungen, which has no setter.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IDatenMapper<T>
    {
        IAbfragenAusfuehrer Abfragen { get; set; }

        FehlerObjekt AktuelleFehlermeldungen { get; }

        void InitialisiereMapper(IDbZugriff dbZugriff);

        ObservableCollection<T> HoleAlle(ServerParameter serverParameter);

        ObservableCollection<T> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);

        T HoleEinen(ServerParameter serverParameter, T element);

        void Speichere(ServerParameter serverParameter, T element);

        void Loesche(ServerParameter serverParameter, T element);

        void LoescheFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
    }
}
