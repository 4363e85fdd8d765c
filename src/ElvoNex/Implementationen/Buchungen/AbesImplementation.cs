namespace ElvoNex.Implementationen.Buchungen
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ElvoNex.GlobaleDefinitionen.Artikelverwaltung;

    using global::GlobaleDefinitionen;

    using global::Implementationen;

    /// <summary>
    /// Realisiert das Interface <see cref="IAbesService"/>.
    /// </summary>
    public class AbesImplementation : ImplementationenBasis<Abes, IAbesMapper>, IAbesService
    {
        #region Konstruktoren
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AbesImplementation" /> class.
        /// </summary>
        public AbesImplementation()
            : base(DatenMapperFabrikImplementationenBuchungen.Erzeuge<IAbesMapper>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbesImplementation" /> class.
        /// </summary>
        /// <param name="mapper">Mapper für Datenbankzugriff.</param>
        public AbesImplementation(IAbesMapper mapper)
            : base(mapper)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbesImplementation" /> class.
        /// </summary>
        /// <param name="mapper">Mapper für Datenbankzugriff.</param>
        /// <param name="sessionFactory">Verbindung zur Datenbank.</param>
        public AbesImplementation(IAbesMapper mapper, ElvoNex.Datenzugriff.IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        #endregion Konstruktoren

        #region IAbesImplementation Members
        
        /// <summary>
        /// Holt die NOS Daten für einen Lieferanten.
        /// </summary>
        /// <param name="parameter">The Parameter.</param>
        /// <param name="keyLief">Der Lieferant.</param>
        /// <returns>
        /// Alle NOS Datensaetze fuer einen Lieferanten.
        /// </returns>
        public IList<Abes> HoleAlleNosDaten(ServerParameter parameter, int keyLief)
        {
            return Mapper.HoleAlleNosDaten(parameter, keyLief);
        }

        /// <summary>
        /// Ermittelt die Bestands-Summen für einen bestimmten Artikel.
        /// </summary>
        /// <param name="parameter">Die <see cref="ServerParameter"/>.</param>
        /// <param name="keyAgru">Der Artikel.</param>
        /// <returns>
        /// Die Bestands-Summen für einen bestimmten Artikel.
        /// </returns>
        public Abes ErmittleBestandssummenFuer(ServerParameter parameter, int keyAgru)
        {
            return Mapper.ErmittleBestandssummenFuer(parameter, keyAgru);
        }

        /// <summary>
        /// Ermittelt die Filialliste für einen bestimmten Artikel.
        /// </summary>
        /// <param name="parameter">Die <see cref="ServerParameter"/>.</param>
        /// <param name="keyAgru">Der Artikel.</param>
        /// <param name="keyAaus">Der Artikelsubkey.</param>
        /// <returns>
        /// Die Filialliste für einen bestimmten Artikel.
        /// </returns>
        public IList<int> ErmittleBereitsDisponierteFilialen(ServerParameter parameter, int keyAgru, byte keyAaus)
        {
            // Both article filters, abes_key_agru and abes_key_aaus, are combined with the
            // quantity filter added below.
            List<Filterkriterium> artikelfilter = _ErstelleArtikelfilter(keyAgru, keyAaus);

            // This is a group entry whose children are Oder filters. A branch matches when it has
            // ordered quantity greater than 0 or received quantity greater than 0.
            Filterkriterium meldungealsOderFilter = new Filterkriterium
            {
                Filtertyp = Filtertyp.Wert,
                FilterListe = new List<Filterkriterium>()
            };
            Filterkriterium meldungFilter = new Filterkriterium
            {
                Filtertyp = Filtertyp.Oder,
                Operator = Operator.GroesserAls,
                Tabellenfeld = "abes_m_bestellt",
                Wert = 0
            };
            meldungealsOderFilter.FilterListe.Add(meldungFilter);

            meldungFilter = new Filterkriterium
            {
                Filtertyp = Filtertyp.Oder,
                Operator = Operator.GroesserAls,
                Tabellenfeld = "abes_m_eingang",
                Wert = 0
            };
            meldungealsOderFilter.FilterListe.Add(meldungFilter);

            artikelfilter.Add(meldungealsOderFilter);
            return Mapper.ErmittleFilialen(parameter, artikelfilter);
        }

        /// <summary>
        /// Ermittelt die Filialliste für einen bestimmten Artikel.
        /// </summary>
        /// <param name="parameter">Die <see cref="ServerParameter"/>.</param>
        /// <param name="keyAgru">Der Artikel.</param>
        /// <param name="keyAaus">Der Artikelsubkey.</param>
        /// <returns>
        /// Die Filialliste für einen bestimmten Artikel.
        /// </returns>
        public IList<int> ErmittleBereitsBelieferteFilialen(ServerParameter parameter, int keyAgru, byte keyAaus)
        {
            List<Filterkriterium> artikelfilter = _ErstelleArtikelfilter(keyAgru, keyAaus);

            // Only branches with received quantity greater than 0 count as supplied. Ordered
            // quantity alone is not enough here, unlike in ErmittleBereitsDisponierteFilialen.
            Filterkriterium meldungFilter = new Filterkriterium
            {
                Filtertyp = Filtertyp.Wert,
                Operator = Operator.GroesserAls,
                Tabellenfeld = "abes_m_eingang",
                Wert = 0
            };
            artikelfilter.Add(meldungFilter);

            return Mapper.ErmittleFilialen(parameter, artikelfilter);
        }


        /// <summary>
        /// Ermittlel anhand einer Lsite von Abes Objekten den Maximum und den Minimum AbesIndex.
        /// Siehe abes_pos.
        /// </summary>
        /// <param name="parameter">Die Parameter.</param>
        /// <param name="keyAgru">KeyAgru des Artikels.</param>
        /// <param name="keyAaus">KeyAaus des Artikels</param>
        /// <returns>
        /// MinMaxIndex Lsite
        /// </returns>
        public MinMaxIndex ErmittleMinMaxIndex(ServerParameter parameter, int keyAgru, byte keyAaus)
        {
            IList<Abes> abesData = Mapper.HoleSummen(parameter, keyAgru, keyAaus);
            // When there are no sums, an empty MinMaxIndex is returned, not the 0/100 start
            // values.
            if (abesData == null || abesData.Any() == false)
            {
                return new MinMaxIndex();
            }

            // The start values work as sentinels. For abes_pos_ref values 3, 7 and 5 the result is
            // Min 3 and Max 7. If every value is above 100, MinIndex stays 100.
            var result = new MinMaxIndex { MaxIndex = 0, MinIndex = 100 };
            // Convert.ToByte throws an OverflowException for values outside 0 to 255.
            foreach (byte posRef in abesData.Select(abes => Convert.ToByte(abes.abes_pos_ref)))
            {
                result.MaxIndex = Math.Max(posRef, result.MaxIndex.Value);
                result.MinIndex = Math.Min(posRef, result.MinIndex.Value);
            }

            return result;
        }

        /// <summary>
        /// Erstellt den Artikelspezifischen Filter.
        /// </summary>
        /// <param name="keyAgru">The model key agru.</param>
        /// <param name="keyAaus">The model key aaus.</param>
        /// <returns>Filterkriterium Liste für die Abfrage.</returns>
        private List<Filterkriterium> _ErstelleArtikelfilter(int keyAgru, byte keyAaus)
        {
            var artikelfilter = new List<Filterkriterium>();
            Filterkriterium filter = new Filterkriterium
            {
                Filtertyp = Filtertyp.Wert,
                Operator = Operator.Gleich,
                Tabellenfeld = "abes_key_agru",
                Wert = keyAgru
            };
            artikelfilter.Add(filter);
            filter = new Filterkriterium
            {
                Filtertyp = Filtertyp.Wert,
                Operator = Operator.Gleich,
                Tabellenfeld = "abes_key_aaus",
                Wert = keyAaus
            };
            artikelfilter.Add(filter);
            return artikelfilter;
        }
        #endregion IAbesImplementation Members
    }
}
