/*
 * Maps supplier purchase conditions (akek rows) between SQL Server and Akek objects, and builds
 * the discount data that a price calculation needs. SQL texts are assigned in the two _Definiere
 * overrides and kept in fields. The public readers pass these texts, with filters or parameters,
 * to the inherited _HoleAlleFuerFilter or _FuehreSqlStatementAus. ErzeugeDatenObjektAus maps the
 * akek columns of a row, and _AktualisiereDatenobjektAus maps the joined display columns.
 * HoleRabattkalkulationFuer chains three steps into one ErweiterteRabattParameter: a filter built
 * from a KonditionFilterParameter, the condition query, and a scan for order and article-group
 * discounts.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Every SQL text here restricts on akek_mandant, and the INSERT writes it, so reads, updates
    /// and deletes stay within one client's rows.
    /// </summary>
    public class AkekMapper : DatenMapper<Akek>, IAkekMapper
    {
        #region Sql-Statements

        /// <summary>
        /// Joined condition list for display, read by HoleLieferantenKonditionen.
        /// </summary>
        private string _SqlHoleLieferantenKonditionen;

        /// <summary>
        /// Query for the row with the highest running number of one supplier, read by
        /// HoleLfdFuerLieferant.
        /// </summary>
        private string _SqlSelectHoleAktuelleLaufendenummerVonLieferant;

        /// <summary>
        /// Query joining assignment rows (akez) to the versioned condition table, read by
        /// HoleFuerZuordnungen.
        /// </summary>
        private string _SqlSelectlisteMitZuordnung;

        /// <summary>
        /// Fixed-parameter query for goods-receipt conditions, read by HoleKonditionenFuerWe.
        /// </summary>
        private string _SqlHoleKonditionenFuerWe;

        /// <summary>
        /// Single-column version lookup, read by HoleAktuelleAkekVersion.
        /// </summary>
        private string _SqlHoleAktuelleVersion;

        /// <summary>
        /// Same as _SqlHoleLieferantenKonditionen plus the supplier short name, read by
        /// HoleEkKonditionenFuerLieferantenMitLiefKurzName.
        /// </summary>
        private string _SqlHoleEkKonditionen;

        #endregion Sql-Statements

        #region  Definitionen Sql-Statements

        /// <summary>
        /// The six fields above get their text only here; no other member of this class assigns
        /// them.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list returns only the client column, one row per condition of that client,
            // deleted ones included.
            _SqlSelectKurzliste = @"SELECT akek_mandant FROM dbo.akek WHERE akek_mandant = @Mandant";

            // The LEFT JOINs keep a condition even when its branch, order property, discount type
            // or season has no matching row; the label columns are then NULL. Filiale joins branch
            // number and short name, e.g. branch 7 with short name Nord gives "7 Nord". The
            // <<PlatzhalterWhere>> marker is not SQL; it stays in the text handed to
            // _HoleAlleFuerFilter together with the filter list. Rows come sorted by supplier,
            // then by running number.
            _SqlHoleLieferantenKonditionen = @"SELECT akek.*
                                                    ,Filiale  			= CAST(fili.fili_fili as varchar(2)) + ' ' + fili.fili_kurz
		                                            ,RabattArt			= raba_bez
                                                    ,raba_art
		                                            ,Bestelleigenschaft = RTRIM(beig.beig_eigenschaft) + ' ' + beig.beig_bez
		                                            ,Auftragssaison		= sais.sais_bez
                                                    ,Saison             = sais.sais_saison
                                                    ,beig_bez
                                                    ,fili_kurz 			= fili.fili_kurz
                                                    ,fili_fili 			= fili.fili_fili
                                            FROM [dbo].[akek] akek
                                             LEFT JOIN dbo.fili ON fili.fili_key_fili      = akek.akek_key_fili AND fili.fili_mandant = akek.akek_mandant
                                             LEFT JOIN dbo.beig ON beig.beig_eigenschaft   = akek.akek_beig     AND beig.beig_mandant = akek.akek_mandant                                             
                                             LEFT JOIN dbo.raba ON raba.raba_art           = akek.akek_key_raba AND raba.raba_mandant = akek.akek_mandant
                                             LEFT JOIN dbo.sais ON sais.sais_key_saison    = akek.akek_key_sais AND sais.sais_mandant = akek.akek_mandant
                                             WHERE akek_mandant = @Mandant
                                                   <<PlatzhalterWhere>> 
                                             ORDER BY akek_key_lief, akek_lfdNr";

            // TOP (1) with a descending akek_lfdNr yields the row with the highest running number;
            // rows with akek_deldat set are not excluded, so they count as well.
            _SqlSelectHoleAktuelleLaufendenummerVonLieferant = @"
                                            SELECT TOP (1) * FROM dbo.Akek 
                                                            WHERE akek_mandant = @Mandant
                                                            AND   akek_key_lief = @KeyLief
                                            ORDER BY akek_lfdNr DESC";

            // Conditions come from akekh, aliased as akek, and are matched on key and
            // akez_version, so an assignment sees the condition row of its own version. The INNER
            // JOIN drops assignments without a matching version. Output is sorted by assignment
            // key, then running number. The akez_key_akez column is what
            // _AktualisiereDatenobjektAus turns into KeyAkez.
            _SqlSelectlisteMitZuordnung = @"SELECT akez.akez_key_akez akez_key_akez
			                                        , akek.*
			                                        ,Filiale  			= CAST(fili.fili_fili as varchar(2)) + ' ' + fili.fili_kurz
			                                        ,RabattArt			= raba_bez
                                                    ,raba_art
			                                        ,Bestelleigenschaft = RTRIM(beig.beig_eigenschaft) + ' ' + beig.beig_bez
			                                        ,Auftragssaison		= sais.sais_bez
			                                        FROM dbo.Akez 
		                                        INNER JOIN [dbo].[akekh] akek ON akez.akez_mandant = akek.akek_mandant AND akez.akez_key_akek = akek.akek_key_akek AND  akez.akez_version = akek.akek_version
		                                        LEFT JOIN dbo.fili ON fili.fili_key_fili      = akek.akek_key_fili AND fili.fili_mandant = akek.akek_mandant
		                                        LEFT JOIN dbo.beig ON beig.beig_eigenschaft   = akek.akek_beig     AND beig.beig_mandant = akek.akek_mandant		                                        
		                                        LEFT JOIN dbo.raba ON raba.raba_art           = akek.akek_key_raba AND raba.raba_mandant = akek.akek_mandant
		                                        LEFT JOIN dbo.sais ON sais.sais_key_saison    = akek.akek_key_sais AND sais.sais_mandant = akek.akek_mandant
                                             WHERE  akek_mandant = @Mandant 
                                                    <<PlatzhalterWhere>>
                                             ORDER BY akez_key_akez, akek_lfdNr";

            // Each ISNULL(column, @p) = @p test lets a NULL column match any parameter value, so a
            // general condition applies to every article group, supplier and goods group, while a
            // filled column must equal the parameter. DATEDIFF(dd, 0, x) counts whole days from
            // the SQL Server base date, and adding CONVERT(DATETIME,'23:59:59') moves to the last
            // second of that day. A condition ending on a day therefore still covers a delivery at
            // 15:00 that day. Rows bound to an order number, order property or season are
            // excluded, as are booking discounts.
            _SqlHoleKonditionenFuerWe = @"
SELECT akek.*, raba_art FROM dbo.akek
LEFT JOIN dbo.raba ON raba_mandant = akek_mandant AND raba.raba_art = akek.akek_key_raba
WHERE akek_mandant = @Mandant
  AND akek_buchungsrabatt = 0
  AND akek_deldat IS NULL
  AND akek_aktiv = 1
  AND ISNULL(akek_key_agru, @KeyAgru) = @KeyAgru
  AND ISNULL(akek_key_lief, @KeyLief) = @KeyLief
  AND ISNULL(akek_warengrp, @Wgru) = @Wgru
  AND ISNULL(akek_datum_von, @Liefertermin) <= @Liefertermin
  AND DATEDIFF(dd, 0, ISNULL(akek_datum_bis, @Liefertermin)) + CONVERT(DATETIME,'23:59:59') >= @Liefertermin
  AND akek_bestnr IS NULL AND akek_beig IS NULL AND akek_key_sais IS NULL
ORDER BY akek_lfdNr";

            // Looks a condition up by client and condition key only; akek_key_lief plays no part
            // here.
            _SqlHoleAktuelleVersion = @"SELECT akek_version FROM dbo.akek WHERE akek_mandant = @Mandant AND akek_key_akek = @akek_key_akek ";

            // The INNER JOIN on lief, unlike the other joins, drops any condition whose supplier
            // has no lief row for the client; lief_kurz comes from that join.
            _SqlHoleEkKonditionen = @"SELECT akek.*
                                                    ,Filiale  			= CAST(fili.fili_fili as varchar(2)) + ' ' + fili.fili_kurz
		                                            ,RabattArt			= raba_bez
                                                    ,raba_art
		                                            ,Bestelleigenschaft = RTRIM(beig.beig_eigenschaft) + ' ' + beig.beig_bez
		                                            ,Auftragssaison		= sais.sais_bez
                                                    ,lief_kurz
                                                    ,Saison             = sais.sais_saison
                                                    ,beig_bez
                                                    ,fili_kurz 			= fili.fili_kurz
                                                    ,fili_fili 			= fili.fili_fili
                                            FROM [dbo].[akek] akek
                                             LEFT JOIN dbo.fili ON fili.fili_key_fili      = akek.akek_key_fili AND fili.fili_mandant = akek.akek_mandant
                                             LEFT JOIN dbo.beig ON beig.beig_eigenschaft   = akek.akek_beig     AND beig.beig_mandant = akek.akek_mandant                                             
                                             LEFT JOIN dbo.raba ON raba.raba_art           = akek.akek_key_raba AND raba.raba_mandant = akek.akek_mandant
                                             LEFT JOIN dbo.sais ON sais.sais_key_saison    = akek.akek_key_sais AND sais.sais_mandant = akek.akek_mandant
                                             INNER JOIN dbo.lief ON lief.lief_key_lief     = akek.akek_key_lief AND lief.lief_mandant = akek.akek_mandant
                                             WHERE akek_mandant = @Mandant
                                                   <<PlatzhalterWhere>> 
                                             ORDER BY akek_key_lief, akek_lfdNr";
        }

        /// <summary>
        /// Fills the columns that the joined queries add to akek.*. Only _SqlHoleEkKonditionen
        /// selects lief_kurz, and only _SqlSelectlisteMitZuordnung selects akez_key_akez. For other
        /// statements these two values depend on how _ErmittleWert treats a column the row does not
        /// have.
        /// </summary>
        protected override Akek _AktualisiereDatenobjektAus(IDataRecord datensatz, Akek element)
        {
            element.Filiale = _ErmittleWert<string>(datensatz, "Filiale");
            element.RabattArt = _ErmittleWert<string>(datensatz, "RabattArt");
            element.RabattArtNr = _ErmittleWert<short>(datensatz, "raba_art");
            element.Bestelleigenschaft = _ErmittleWert<string>(datensatz, "Bestelleigenschaft");
            element.Auftragssaison = _ErmittleWert<string>(datensatz, "Auftragssaison");
            element.LiefKurz = _ErmittleWert<string>(datensatz, "lief_kurz");
            element.Saison = _ErmittleWert<byte>(datensatz, "Saison");
            element.beig_bez = _ErmittleWert<string>(datensatz, "beig_bez");
            element.fili_fili = _ErmittleWert<decimal>(datensatz, "fili_fili");
            element.fili_kurz = _ErmittleWert<string>(datensatz, "fili_kurz");
            // The assignment key is read as int; a value of 0 or below leaves KeyAkez as it was.
            int akezKeyAkez = _ErmittleWert<int>(datensatz, "akez_key_akez");
            if (akezKeyAkez > 0)
            {
                // KeyAkez holds a one-element list with the single assignment key of this row.
                element.KeyAkez = new List<int>() {akezKeyAkez};
            }

            // Runs after all fields are read, keeping the loaded active flag beside the editable
            // akek_aktiv.
            element.akek_aktiv_original = element.akek_aktiv;
            return element;
        }

        public ObservableCollection<Akek> HoleLieferantenKonditionen(ServerParameter parameter, IList<Filterkriterium> filter)
        {
            // A null result from the base query becomes an empty collection.
            var erg = _HoleAlleFuerFilter(parameter, filter, _SqlHoleLieferantenKonditionen) ??
                      new ObservableCollection<Akek>();

            // An empty result is swapped for a fresh empty collection, so callers never receive
            // null from this method.
            return erg.Any() ? erg : new ObservableCollection<Akek>();
        }

        public ObservableCollection<Akek> HoleEkKonditionenFuerLieferantenMitLiefKurzName(ServerParameter serverParameter,
            IList<Filterkriterium> filters)
        {
            // The result of _HoleAlleFuerFilter is passed on unchanged, without the null
            // replacement used in HoleLieferantenKonditionen.
            return _HoleAlleFuerFilter(serverParameter, filters, _SqlHoleEkKonditionen);
        }

        /// <summary>
        /// ermittelt die letzte lfd in einer Konditionenliste für den aktuellen Lieferanten
        /// </summary>
        public int HoleLfdFuerLieferant(ServerParameter parameter, int keyLief)
        {
            // The names must match @Mandant and @KeyLief in
            // _SqlSelectHoleAktuelleLaufendenummerVonLieferant.
            var parameterSqlSelect = new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant),
                Abfragen.ErzeugeParameter("@KeyLief", keyLief)
            };

            var daten = _FuehreSqlStatementAus(parameter, parameterSqlSelect, _SqlSelectHoleAktuelleLaufendenummerVonLieferant) ?? new ObservableCollection<Akek>();

            // Returns the highest existing running number, not the next free one: rows with 1, 2
            // and 5 give 5, and a supplier without any condition gives 0.
            return daten.Any() ? daten[0].akek_lfdnr : 0;
        }

        /// <summary>
        /// Loads the matching conditions of one supplier, picks the order and article-group
        /// discounts from that same list, then packs both with the supplier key into one result.
        /// </summary>
        public ErweiterteRabattParameter HoleRabattkalkulationFuer(ServerParameter parameter, KonditionFilterParameter filterParameter)
        {
            var akeklist = _HoleLieferantenkonditionen(parameter, filterParameter);
            var erweiterteZusatzrabatte = _ErstelleErweiterteZusatzrabatte(filterParameter, akeklist);

            return _ErstelleErweiterteRabattParameter(filterParameter, akeklist, erweiterteZusatzrabatte);
        }

        private static ErweiterteRabattParameter _ErstelleErweiterteRabattParameter(KonditionFilterParameter filterParameter, IEnumerable<Akek> akeklist, ErweiterteZusatzrabatte erweiterteZusatzrabatte)
        {
            // The condition list is copied into a new List sorted by akek_lfdnr; OrderBy is
            // stable, so rows with equal running numbers keep their query order.
            return new ErweiterteRabattParameter()
            {
                KeyLief = filterParameter.KeyLief,
                AkekListe = akeklist.OrderBy(x => x.akek_lfdnr).ToList(),
                Zusatzrabatte = erweiterteZusatzrabatte
            };
        }

        /// <summary>
        /// For each extra discount the first matching row wins, and rows with akek_key_raba 15 are
        /// never taken. With no match, the discount is 0, added and placed at the start. With a
        /// match, akek_additiv chooses Addiert or Multipliziert, and akek_anfang sets the position.
        /// Example: an order row with rabatt 3, akek_additiv false and akek_anfang true gives
        /// Auftragsrabatt 3, Multipliziert, AuftragsrabattAmAnfang true.
        /// </summary>
        private static ErweiterteZusatzrabatte _ErstelleErweiterteZusatzrabatte(KonditionFilterParameter filterParameter,
            ObservableCollection<Akek> akeklist)
        {
            // A row with NULL akek_bestnr never equals BestellNr, so only rows tied to this order
            // number count as order discount, even though the filter also loads general rows.
            Akek auftragsRabatt = akeklist.FirstOrDefault(x => x.akek_bestnr.Equals(filterParameter.BestellNr) && x.akek_key_raba != 15);
            // Likewise, only rows whose akek_key_agru holds KeyAgru count. For a KeyAgru of 0 or
            // below, the filter loaded only rows with NULL article group, so none match and
            // Artikelrabatt is 0.
            Akek artikelRabatt = akeklist.FirstOrDefault(x => x.akek_key_agru.Equals(filterParameter.KeyAgru) && x.akek_key_raba != 15);
            return new ErweiterteZusatzrabatte()
            {
                Auftragsrabatt = auftragsRabatt == null ? 0 : auftragsRabatt.akek_rabatt,
                Artikelrabatt = artikelRabatt == null ? 0 : artikelRabatt.akek_rabatt,
                SummierungsArtAuftrag = (auftragsRabatt !=  null && auftragsRabatt.akek_additiv) || auftragsRabatt == null ? RabattSummierungsArt.Addiert : RabattSummierungsArt.Multipliziert,
                SummierungsArtArtikel = (artikelRabatt != null && artikelRabatt.akek_additiv) || artikelRabatt == null ? RabattSummierungsArt.Addiert : RabattSummierungsArt.Multipliziert,
                AuftragsrabattAmAnfang = (auftragsRabatt != null && auftragsRabatt.akek_anfang) || auftragsRabatt == null,
                ArtikelrabattAmAnfang = (artikelRabatt != null && artikelRabatt.akek_anfang) || artikelRabatt == null
            };
        }

        private ObservableCollection<Akek> _HoleLieferantenkonditionen(ServerParameter parameter, KonditionFilterParameter filterParameter)
        {
            // Normalises the request before filtering. An order number above 0 selects the order
            // season, otherwise the current season. A missing goods group becomes a single space,
            // so KuerzeAuf is called on a string. A missing delivery date becomes today. .Date
            // drops the time part, so the date tests compare against midnight of that day.
            return this.HoleLieferantenKonditionen(
                parameter,
                _ErstelleFilterFuerRabattKonditionen(filterParameter.KeyLief,
                    filterParameter.BestellNr,
                    filterParameter.BestellNr > 0 ? filterParameter.Auftragssaison : filterParameter.AktuelleSaison,
                    filterParameter.Warengruppe == null ? " " : filterParameter.Warengruppe,
                    !filterParameter.Liefertermin.HasValue ? DateTime.Now.Date : filterParameter.Liefertermin.Value.Date,
                    filterParameter.Bestelleigenschaft,
                    filterParameter.KeyAgru)
            );
        }

        /// <summary>
        /// Builds the filter that finds all active, undeleted, non-booking conditions of one
        /// supplier. Each optional criterion (order number, season, start and end date, goods group,
        /// order property) also accepts rows where the column is empty, so general conditions are
        /// always loaded along with the specific ones.
        /// </summary>
        private IList<Filterkriterium> _ErstelleFilterFuerRabattKonditionen(int keyLief, int bestNr,
                    int saison, string warengrp, DateTime suchDatum, string beig, int keyAgru)
        {
            // The top-level criteria are joined with And. Each nested FilterListe pairs a value
            // test with an IstNull test on the same column, which lets a general row pass
            // alongside a specific one. The two date groups keep only rows whose von/bis window
            // contains suchDatum. The goods group is compared with the values KuerzeAuf gives for
            // lengths 1 and 2.
            var filter = new List<Filterkriterium>()
                   {
                       Filterkriterium.FilterkriteriumFuer(Filtertyp.And, Operator.Gleich, "akek_aktiv",
                           true),
                       Filterkriterium.FilterkriteriumFuer(Filtertyp.And, Operator.Gleich, "akek_key_lief",
                           keyLief),
                       Filterkriterium.FilterkriteriumFuer(Filtertyp.And, Operator.IstNull, "akek_deldat", null),
                       Filterkriterium.FilterkriteriumFuer(Filtertyp.And, Operator.Gleich, "akek_buchungsrabatt", 0),

                       new Filterkriterium()
                       {
                           Filtertyp = Filtertyp.And,
                           FilterListe = new List<Filterkriterium>()
                           {
                               Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Gleich,
                                   "akek_bestnr",
                                   bestNr),
                               Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.IstNull,
                                   "akek_bestnr", null)
                           }
                       },
                       new Filterkriterium()
                       {
                           Filtertyp = Filtertyp.And,
                           FilterListe = new List<Filterkriterium>()
                           {
                               Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Gleich,
                                   "akek_key_sais",
                                   saison),
                               Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.IstNull,
                                   "akek_key_sais", null)
                           }
                       },

                       new Filterkriterium()
                       {
                           Filtertyp = Filtertyp.And,
                           FilterListe = new List<Filterkriterium>()
                           {
                               Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder,
                                   Operator.GroesserGleich,
                                   "akek_datum_bis", suchDatum),
                               Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.IstNull,
                                   "akek_datum_bis", null)
                           }
                       },

                       new Filterkriterium()
                       {
                           Filtertyp = Filtertyp.And,
                           FilterListe = new List<Filterkriterium>()
                           {
                               Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder,
                                   Operator.KleinerGleich,
                                   "akek_datum_von", suchDatum),
                               Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.IstNull,
                                   "akek_datum_von", null)
                           }
                       },

                       new Filterkriterium()
                       {
                           Filtertyp = Filtertyp.And,
                           FilterListe = new List<Filterkriterium>()
                           {
                               Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Gleich,
                                   "akek_warengrp",
                                   warengrp.KuerzeAuf(1)),
                               Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Gleich,
                                   "akek_warengrp",
                                   warengrp.KuerzeAuf(2)),
                               Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.IstNull,
                                   "akek_warengrp", null)
                           }
                       },

                       new Filterkriterium()
                       {
                           Filtertyp = Filtertyp.And,
                           FilterListe = new List<Filterkriterium>()
                           {
                               Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Gleich,
                                   "akek_beig",
                                   beig),
                               Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.IstNull,
                                   "akek_beig", null)
                           }
                       }
                   };

            // With an article group above 0, rows for that group and general rows pass. Otherwise
            // only rows without an article group are loaded, so a request without a group never
            // picks up group-specific conditions.
            if (keyAgru > 0)
            {
                filter.Add(new Filterkriterium()
                {
                    Filtertyp = Filtertyp.And,
                    FilterListe = new List<Filterkriterium>()
                    {
                        Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Gleich,
                            "akek_key_agru",
                            keyAgru),
                        Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.IstNull,
                            "akek_key_agru", null)
                    }
                });
            }
            else
            {
                filter.Add(new Filterkriterium()
                {
                    Filtertyp = Filtertyp.And,
                    Operator = Operator.IstNull,
                    Tabellenfeld = "akek_key_agru"
                });
            }

            return filter;
        }

        public List<Akek> HoleFuerZuordnungen(ServerParameter serverParameter, List<Filterkriterium> filter)
        {
            // Reads through the assignment query; the collection is copied into a List for the
            // caller.
            var erg = _HoleAlleFuerFilter(serverParameter, filter, _SqlSelectlisteMitZuordnung);
            return erg.ToList();
        }

        public ObservableCollection<Akek> HoleKonditionenFuerWe(ServerParameter parameter, KonditionFilterParameter filterParameter)
        {
            // The five names match the parameters of _SqlHoleKonditionenFuerWe. Liefertermin is
            // passed as it is, time included, which the end-of-day test in that query allows for.
            var parameterSqlSelect = new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant),
                Abfragen.ErzeugeParameter("@KeyAgru", filterParameter.KeyAgru),
                Abfragen.ErzeugeParameter("@KeyLief", filterParameter.KeyLief),
                Abfragen.ErzeugeParameter("@Wgru", filterParameter.Warengruppe),
                Abfragen.ErzeugeParameter("@Liefertermin", filterParameter.Liefertermin)
            };
            // The result comes straight from _FuehreSqlStatementAus, without replacing null.
            return _FuehreSqlStatementAus(parameter, parameterSqlSelect, _SqlHoleKonditionenFuerWe);
        }

        /// <summary>
        /// ermittelt die Version einer Kondition aus der AkekTabelle(aktuelle Akek-Version)
        /// </summary>
        public int HoleAktuelleAkekVersion(ServerParameter parameter, int keyAkek)
        {
            // The names must match @Mandant and @akek_key_akek in _SqlHoleAktuelleVersion.
            var parameterSqlSelect = new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant),
                Abfragen.ErzeugeParameter("@akek_key_akek", keyAkek)
            };

            var daten = _FuehreSqlStatementAus(parameter, parameterSqlSelect, _SqlHoleAktuelleVersion) ?? new ObservableCollection<Akek>();

            // -1 means no row with this key exists for the client. The query selects only
            // akek_version, so only that property of the returned object is used.
            return daten.Any() ? daten[0].akek_version : -1;
        }

        #endregion  Definitionen Sql-Statements

        #region Implementierung abstrakte Methoden

        /// <summary>
        /// Setzt die Sql-Statements
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The general list leaves out soft-deleted rows, those with akek_deldat set.
            _SqlSelectAlle =
                @"SELECT * FROM dbo.akek WHERE akek_mandant = @Mandant AND akek_deldat IS NULL";

            // A single row is identified by client, condition key and supplier key together. The
            // same three columns key _SqlDelete and _SqlUpdate, and
            // _ErstelleParameterListeFuerLoeschung supplies exactly these three values.
            _SqlSelectEinen = @"SELECT * FROM akek WHERE akek_mandant = @AkekMandant " +
                              "  AND akek_key_akek = @AkekKeyAkek " + "  AND akek_key_lief = @AkekKeyLief";

            // Removes the row physically, unlike the soft delete that sets akek_deldat.
            _SqlDelete = @"DELETE FROM akek WHERE akek_mandant = @AkekMandant " +
                         "  AND akek_key_akek = @AkekKeyAkek " + "  AND akek_key_lief = @AkekKeyLief";

            // The three key columns appear only in the WHERE clause, so an update never moves a
            // row to another client, condition key or supplier.
            _SqlUpdate = @" UPDATE akek " + "   SET akek_version = @AkekVersion, " +
                         "       akek_key_fili = @AkekKeyFili, " + "       akek_aktiv = @AkekAktiv, " +
                         "       akek_additiv = @AkekAdditiv, " + "       akek_lfdNr = @AkekLfdNr, " +
                         "       akek_key_raba = @AkekKeyRaba, " + "       akek_beig = @AkekBeig, " +
                         "       akek_warengrp = @AkekWarengrp, " + "       akek_key_sais = @AkekKeySais, " +
                         "       akek_datum_von = @AkekDatumVon, " + "       akek_datum_bis = @AkekDatumBis, " +
                         "       akek_rabatt = @AkekRabatt, " + "       akek_staffel = @AkekStaffel, " +
                         "       akek_editor = @AkekEditor, " + "       akek_editdat = @AkekEditdat, " +
                         "       akek_anlageeditor = @AkekAnlageeditor, " +
                         "       akek_anlagedatum = @AkekAnlagedatum, " +
                         "       akek_deleditor = @AkekDeleditor, " + "       akek_deldat = @AkekDeldat, " +
                         "       akek_anfang = @AkekAnfang, " + "       akek_key_agru = @AkekKeyAgru, " +
                         "       akek_bestnr = @AkekBestnr, " + "       akek_buchungsrabatt = @AkekBuchungsrabatt " +
                         " WHERE akek_mandant = @AkekMandant " + "   AND akek_key_akek = @AkekKeyAkek " +
                         "   AND akek_key_lief = @AkekKeyLief";

            // Column list and VALUES list run in the same order; a new column needs an entry in
            // both and in _ErstelleParameterListeFuerSpeicherung.
            _SqlInsert = @"INSERT akek (akek_mandant, akek_key_akek, akek_key_lief, akek_version,  " +
                         "  akek_key_fili, akek_aktiv, akek_additiv, akek_lfdNr,  " +
                         "  akek_key_raba, akek_beig, akek_warengrp, akek_key_sais,  " +
                         "  akek_datum_von, akek_datum_bis, akek_rabatt, akek_staffel,  " +
                         "  akek_editor, akek_editdat, akek_anlageeditor, akek_anlagedatum,  " +
                         "  akek_deleditor, akek_deldat, akek_anfang, akek_key_agru,  " +
                         "  akek_bestnr, akek_buchungsrabatt) " +
                         "VALUES (@AkekMandant, @AkekKeyAkek, @AkekKeyLief, @AkekVersion,  " +
                         "  @AkekKeyFili, @AkekAktiv, @AkekAdditiv, @AkekLfdNr,  " +
                         "  @AkekKeyRaba, @AkekBeig, @AkekWarengrp, @AkekKeySais,  " +
                         "  @AkekDatumVon, @AkekDatumBis, @AkekRabatt, @AkekStaffel,  " +
                         "  @AkekEditor, @AkekEditdat, @AkekAnlageeditor, @AkekAnlagedatum,  " +
                         "  @AkekDeleditor, @AkekDeldat, @AkekAnfang, @AkekKeyAgru,  " + "  @AkekBestnr, @AkekBuchungsrabatt)";

            // Removes the client's rows that are not soft-deleted; rows with akek_deldat set stay.
            _SqlDeleteFuerFilter = @"DELETE FROM akek WHERE akek_mandant = @Mandant AND akek_deldat IS NULL";
        }

        /// <summary>
        /// teste die Schlüsselfelder
        /// </summary>
        /// <exception cref="ArgumentException"></exception>
        protected override void _PruefeSchluesselFelder(Akek element)
        {
            // Only the client number is checked. akek_mandant is a byte, so the test rejects
            // exactly 0; condition and supplier keys are not validated here.
            if (element.akek_mandant <= 0) throw new ArgumentException();
        }

        /// <summary>
        /// Erzeugt ein Datenobjekt aus dem DataReader
        /// </summary>
        public override Akek ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Columns are read by name, so their order in a SELECT does not matter. Nullable
            // targets keep NULL apart from zero, and Status Geladen marks the object as read from
            // the database.
            return new Akek()
            {
                akek_mandant = _ErmittleWert<byte>(datensatz, "akek_mandant"),
                akek_key_akek = _ErmittleWert<int>(datensatz, "akek_key_akek"),
                akek_key_lief = _ErmittleWert<int>(datensatz, "akek_key_lief"),
                akek_version = _ErmittleWert<int>(datensatz, "akek_version"),
                akek_key_fili = _ErmittleWert<int?>(datensatz, "akek_key_fili"),
                akek_aktiv = _ErmittleWert<bool>(datensatz, "akek_aktiv"),
                akek_additiv = _ErmittleWert<bool>(datensatz, "akek_additiv"),
                akek_lfdnr = _ErmittleWert<int>(datensatz, "akek_lfdNr"),
                akek_key_raba = _ErmittleWert<short>(datensatz, "akek_key_raba"),
                akek_beig = _ErmittleWert<string>(datensatz, "akek_beig"),
                akek_warengrp = _ErmittleWert<string>(datensatz, "akek_warengrp"),
                akek_key_sais = _ErmittleWert<int?>(datensatz, "akek_key_sais"),
                akek_datum_von = _ErmittleWert<DateTime>(datensatz, "akek_datum_von"),
                akek_datum_bis = _ErmittleWert<DateTime?>(datensatz, "akek_datum_bis"),
                akek_rabatt = _ErmittleWert<decimal>(datensatz, "akek_rabatt"),
                akek_staffel = _ErmittleWert<decimal?>(datensatz, "akek_staffel"),
                akek_editor = _ErmittleWert<short>(datensatz, "akek_editor"),
                akek_editdat = _ErmittleWert<DateTime>(datensatz, "akek_editdat"),
                akek_anlageeditor = _ErmittleWert<short>(datensatz, "akek_anlageeditor"),
                akek_anlagedatum = _ErmittleWert<DateTime>(datensatz, "akek_anlagedatum"),
                akek_deleditor = _ErmittleWert<short?>(datensatz, "akek_deleditor"),
                akek_deldat = _ErmittleWert<DateTime?>(datensatz, "akek_deldat"),
                akek_anfang = _ErmittleWert<bool>(datensatz, "akek_anfang"),
                akek_key_agru = _ErmittleWert<int?>(datensatz, "akek_key_agru"),
                akek_bestnr = _ErmittleWert<int?>(datensatz, "akek_bestnr"),
                akek_buchungsrabatt = _ErmittleWert<bool>(datensatz, "akek_buchungsrabatt"),
                Status = ElementStatus.Geladen
            };
        }

        /// <summary>
        /// Erzeugt die Parameter-Liste für die Speicherung
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Akek element)
        {
            // One list serves both _SqlInsert and _SqlUpdate; each of its 26 names appears in both
            // statements, the three key names in the UPDATE's WHERE clause.
            return new IDataParameter[]{
                Abfragen.ErzeugeParameter("@AkekMandant", element.akek_mandant),
                Abfragen.ErzeugeParameter("@AkekKeyAkek", element.akek_key_akek),
                Abfragen.ErzeugeParameter("@AkekKeyLief", element.akek_key_lief),
                Abfragen.ErzeugeParameter("@AkekVersion", element.akek_version),
                Abfragen.ErzeugeParameter("@AkekKeyFili", element.akek_key_fili),
                Abfragen.ErzeugeParameter("@AkekAktiv", element.akek_aktiv),
                Abfragen.ErzeugeParameter("@AkekAdditiv", element.akek_additiv),
                Abfragen.ErzeugeParameter("@AkekLfdNr", element.akek_lfdnr),
                Abfragen.ErzeugeParameter("@AkekKeyRaba", element.akek_key_raba),
                Abfragen.ErzeugeParameter("@AkekBeig", element.akek_beig),
                Abfragen.ErzeugeParameter("@AkekWarengrp", element.akek_warengrp),
                Abfragen.ErzeugeParameter("@AkekKeySais", element.akek_key_sais),
                Abfragen.ErzeugeParameter("@AkekDatumVon", element.akek_datum_von),
                Abfragen.ErzeugeParameter("@AkekDatumBis", element.akek_datum_bis),
                Abfragen.ErzeugeParameter("@AkekRabatt", element.akek_rabatt),
                Abfragen.ErzeugeParameter("@AkekStaffel", element.akek_staffel), 
                Abfragen.ErzeugeParameter("@AkekEditor", element.akek_editor), 
                Abfragen.ErzeugeParameter("@AkekEditdat", element.akek_editdat),
                Abfragen.ErzeugeParameter("@AkekAnlageeditor", element.akek_anlageeditor), 
                Abfragen.ErzeugeParameter("@AkekAnlagedatum", element.akek_anlagedatum), 
                Abfragen.ErzeugeParameter("@AkekDeleditor", element.akek_deleditor), 
                Abfragen.ErzeugeParameter("@AkekDeldat", element.akek_deldat), 
                Abfragen.ErzeugeParameter("@AkekAnfang", element.akek_anfang),
                Abfragen.ErzeugeParameter("@AkekKeyAgru", element.akek_key_agru),
                Abfragen.ErzeugeParameter("@AkekBestnr", element.akek_bestnr), 
                Abfragen.ErzeugeParameter("@AkekBuchungsrabatt", element.akek_buchungsrabatt)
            };
        }

        /// <summary>
        /// Erzeugt die Parameter-Liste für die Löschung
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Akek element)
        {
            // Supplies exactly the three key parameters that _SqlDelete and _SqlSelectEinen use.
            return new IDataParameter[] { 
                   Abfragen.ErzeugeParameter("@AkekMandant", element.akek_mandant),
                   Abfragen.ErzeugeParameter("@AkekKeyAkek", element.akek_key_akek),
                   Abfragen.ErzeugeParameter("@AkekKeyLief", element.akek_key_lief) };
        }

        /// <summary>
        /// Führt die Prüfungen aus
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Akek element)
        {
            // Each call replaces AktuelleFehlermeldungen with the result of a new AkekPruefung, so
            // messages from an earlier element are not kept.
            AktuelleFehlermeldungen = new AkekPruefung().Pruefe(element);
        }

        #endregion Implementierung abstrakte Methoden
    }
}
