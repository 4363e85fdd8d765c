/*
 * Mapper for Akek objects that adds queries for supplier conditions, filtered by Filterkriterium
 * lists or a KonditionFilterParameter, and returns ObservableCollection or List results.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAkekMapper : IDatenMapper<Akek>
    {
        ObservableCollection<Akek> HoleLieferantenKonditionen(ServerParameter parameter, IList<Filterkriterium> filter);

        ObservableCollection<Akek> HoleEkKonditionenFuerLieferantenMitLiefKurzName(ServerParameter serverParameter, IList<Filterkriterium> filters);

        /// <summary>
        /// Returns an int for a given keyLief.
        /// </summary>
        int HoleLfdFuerLieferant(ServerParameter parameter, int keyLief);

        ErweiterteRabattParameter HoleRabattkalkulationFuer(ServerParameter parameter, KonditionFilterParameter filterParameter);

        List<Akek> HoleFuerZuordnungen(ServerParameter serverParameter, List<Filterkriterium> filter);

        ObservableCollection<Akek> HoleKonditionenFuerWe(ServerParameter parameter, KonditionFilterParameter filterParameter);

        /// <summary>
        /// Returns the current version number for a given keyAkek as an int.
        /// </summary>
        int HoleAktuelleAkekVersion(ServerParameter parameter, int keyAkek);
    }
}

