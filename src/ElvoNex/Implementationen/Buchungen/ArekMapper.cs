/*
 * Maps rows of the dbo.arek table to Arek objects and back for the DatenMapper base class. It
 * supplies the SQL texts and parameter arrays whose names match the @Arek placeholders in those
 * texts. It also provides key checks, row-to-object conversion and validation messages. Rows are
 * addressed by arek_mandant, arek_key_agru, arek_key_aaus, arek_pos_ref and arek_ab. When an
 * element is refreshed from a record, arek_rabatt is recomputed from gross, net and cost through
 * an IRabattErmittler.
 */
using System;
using System.Data;

using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Artikelverwaltung;

namespace ElvoNex.Implementationen.Buchungen
{
    public class ArekMapper : DatenMapper<Arek>, 
        IArekMapper
    {
        /// <summary>
        /// Supplies the discount formula; only _BerechneRabatt uses it.
        /// </summary>
        private readonly IRabattErmittler _RabattErmittler;

        /// <summary>
        /// Constructors given no IRabattErmittler create a new RabattErmittler. The two
        /// constructors without IDbZugriff use the base class's parameterless constructor.
        /// </summary>
        public ArekMapper() : this(new RabattErmittler())
        {
            
        }

        public ArekMapper(IRabattErmittler rabattErmittler)
        {
            _RabattErmittler = rabattErmittler;
        }

        public ArekMapper(IDbZugriff dbZugriff) : this(dbZugriff, new RabattErmittler())
        {
        }

        public ArekMapper(IDbZugriff dbZugriff, IRabattErmittler rabattErmittler) : base(dbZugriff)
        {
            _RabattErmittler = rabattErmittler;
        }

        /// <summary>
        /// This method and _DefiniereGenerierteSqlStatements both assign _SqlDelete, one without
        /// and one with arek_pos_ref in the WHERE clause. Whichever of them runs last decides which
        /// delete text is in effect.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Reads only the client column, for the given client.
            _SqlSelectKurzliste = "SELECT arek_mandant " +
                                  "FROM dbo.arek " +
                                  "WHERE arek_mandant = @Mandant";
            _SqlDelete = "DELETE " +
                    "FROM dbo.arek " +
                    "WHERE arek_mandant = @ArekMandant " +
                    "  AND arek_key_agru = @ArekKeyAgru " +
                    "  AND arek_key_aaus = @ArekKeyAaus " +
                    "  AND arek_ab = @ArekAb";
        }

        public override void LoescheFuerFilter(ServerParameter serverParameter, System.Collections.Generic.IList<Filterkriterium> filterkriterien)
        {
        }

        /// <summary>
        /// The record is not read again here. Only the discount is recomputed from the values
        /// already on the element, replacing any arek_rabatt read from the table.
        /// </summary>
        protected override Arek _AktualisiereDatenobjektAus(IDataRecord datensatz, Arek element)
        {
            _BerechneRabatt(element);
            
            return element;
        }

        /// <summary>
        /// Missing gross or net values count as 0. Math.Round on decimal rounds halves to even, so
        /// 12.345 becomes 12.34 and 12.355 becomes 12.36.
        /// </summary>
        private void _BerechneRabatt(Arek element)
        {
            decimal brutto = element.arek_brutto ?? 0;
            decimal netto = element.arek_netto ?? 0;

            element.arek_rabatt = Math.Round(_RabattErmittler.BerechneRabatt(brutto, netto, element.arek_kosten), 2);
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * " +
                            "FROM dbo.arek " +
                            "WHERE arek_mandant = @Mandant";

            // Selecting a single row needs all five key columns. The update and the key-based
            // delete below use the same WHERE clause.
            _SqlSelectEinen = "SELECT * " +
                              "FROM dbo.arek " +
                              "WHERE arek_mandant = @ArekMandant " +
                              "  AND arek_key_agru = @ArekKeyAgru " +
                              "  AND arek_key_aaus = @ArekKeyAaus " +
                              "  AND arek_pos_ref = @ArekPosRef " +
                              "  AND arek_ab = @ArekAb";

            _SqlDelete = "DELETE " +
                    "FROM dbo.arek " +
                    "WHERE arek_mandant = @ArekMandant " +
                    "  AND arek_key_agru = @ArekKeyAgru " +
                    "  AND arek_key_aaus = @ArekKeyAaus " +
                    "  AND arek_pos_ref = @ArekPosRef " +
                    "  AND arek_ab = @ArekAb";

            _SqlUpdate = " UPDATE dbo.arek " +
                   "   SET arek_ek_waer = @ArekEkWaer, " +
                   "       arek_ek_lief = @ArekEkLief, " +
                   "       arek_kurs = @ArekKurs, " +
                   "       arek_brutto = @ArekBrutto, " +
                   "       arek_netto = @ArekNetto, " +
                   "       arek_aktiv = @ArekAktiv, " +
                   "       arek_editor = @ArekEditor, " +
                   "       arek_editdat = @ArekEditdat, " +
                   "       arek_Kosten = @ArekKosten, " +
                   "       arek_Rabatt = @ArekRabatt, " +
                   "       arek_key_prak = @ArekKeyPrak " +
                   "WHERE arek_mandant = @ArekMandant " +
                   "  AND arek_key_agru = @ArekKeyAgru " +
                   "  AND arek_key_aaus = @ArekKeyAaus " +
                   "  AND arek_pos_ref = @ArekPosRef " +
                   "  AND arek_ab = @ArekAb";

            _SqlInsert = "INSERT dbo.arek (arek_mandant, arek_key_agru, arek_key_aaus, arek_pos_ref, " +
                   "  arek_ab, arek_ek_waer, arek_ek_lief, arek_kurs, " +
                   "  arek_brutto, arek_netto, arek_aktiv, arek_editor, " +
                   "  arek_editdat, arek_Kosten, arek_Rabatt, arek_key_prak) VALUES " +
                   "(@ArekMandant, @ArekKeyAgru, @ArekKeyAaus, @ArekPosRef, " +
                   "  @ArekAb, @ArekEkWaer, @ArekEkLief, @ArekKurs, " +
                   "  @ArekBrutto, @ArekNetto, @ArekAktiv, @ArekEditor, " +
                   "  @ArekEditdat, @ArekKosten, @ArekRabatt, @ArekKeyPrak)";

            // Removes all rows of one client. It expects a parameter named @Mandant, not the
            // @ArekMandant name produced by the parameter lists in this class.
            _SqlDeleteFuerFilter = "DELETE " +
                    "FROM dbo.arek " +
                    "WHERE arek_mandant = @Mandant";
        }

        /// <summary>
        /// arek_key_agru and arek_ab are not checked. For example, arek_pos_ref 0 raises an
        /// ArgumentException with no message.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Arek element)
        {
            if (element.arek_mandant <= 0 || element.arek_key_aaus <= 0 || element.arek_pos_ref <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Column names must match the table, including the capital K and R in arek_Kosten and
        /// arek_Rabatt. Nullable columns are read into nullable types, and the new object is marked
        /// as unchanged.
        /// </summary>
        public override Arek ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Arek
                {
                    arek_mandant = _ErmittleWert<byte>(datensatz, "arek_mandant"),
                    arek_key_agru = _ErmittleWert<int>(datensatz, "arek_key_agru"),
                    arek_key_aaus = _ErmittleWert<byte>(datensatz, "arek_key_aaus"),
                    arek_pos_ref = _ErmittleWert<byte>(datensatz, "arek_pos_ref"),
                    arek_ab = _ErmittleWert<DateTime>(datensatz, "arek_ab"),
                    arek_ek_waer = _ErmittleWert<string>(datensatz, "arek_ek_waer"),
                    arek_ek_lief = _ErmittleWert<decimal?>(datensatz, "arek_ek_lief"),
                    arek_kurs = _ErmittleWert<decimal?>(datensatz, "arek_kurs"),
                    arek_brutto = _ErmittleWert<decimal?>(datensatz, "arek_brutto"),
                    arek_netto = _ErmittleWert<decimal?>(datensatz, "arek_netto"),
                    arek_aktiv = _ErmittleWert<bool?>(datensatz, "arek_aktiv"),
                    arek_editor = _ErmittleWert<short>(datensatz, "arek_editor"),
                    arek_editdat = _ErmittleWert<DateTime>(datensatz, "arek_editdat"),
                    arek_kosten = _ErmittleWert<decimal>(datensatz, "arek_Kosten"),
                    arek_rabatt = _ErmittleWert<decimal>(datensatz, "arek_Rabatt"),
                    arek_key_prak = _ErmittleWert<int?>(datensatz, "arek_key_prak"),
                    Status = ElementStatus.Unveraendert
                };
        }

        /// <summary>
        /// Serves both insert and update, so it carries all 16 columns under the names used in
        /// those two statements.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Arek element)
        {
            return new[]
                    {
                        Abfragen.ErzeugeParameter("@ArekMandant", element.arek_mandant),
                        Abfragen.ErzeugeParameter("@ArekKeyAgru", element.arek_key_agru),
                        Abfragen.ErzeugeParameter("@ArekKeyAaus", element.arek_key_aaus),
                        Abfragen.ErzeugeParameter("@ArekPosRef", element.arek_pos_ref),
                        Abfragen.ErzeugeParameter("@ArekAb", element.arek_ab),
                        Abfragen.ErzeugeParameter("@ArekEkWaer", element.arek_ek_waer),
                        Abfragen.ErzeugeParameter("@ArekEkLief", element.arek_ek_lief),
                        Abfragen.ErzeugeParameter("@ArekKurs", element.arek_kurs),
                        Abfragen.ErzeugeParameter("@ArekBrutto", element.arek_brutto),
                        Abfragen.ErzeugeParameter("@ArekNetto", element.arek_netto),
                        Abfragen.ErzeugeParameter("@ArekAktiv", element.arek_aktiv),
                        Abfragen.ErzeugeParameter("@ArekEditor", element.arek_editor),
                        Abfragen.ErzeugeParameter("@ArekEditdat", element.arek_editdat),
                        Abfragen.ErzeugeParameter("@ArekKosten", element.arek_kosten),
                        Abfragen.ErzeugeParameter("@ArekRabatt", element.arek_rabatt),
                        Abfragen.ErzeugeParameter("@ArekKeyPrak", element.arek_key_prak),
                    };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Arek element)
        {
            return new[]
                    {
                        Abfragen.ErzeugeParameter("@ArekMandant", element.arek_mandant),
                        Abfragen.ErzeugeParameter("@ArekKeyAgru", element.arek_key_agru),
                        Abfragen.ErzeugeParameter("@ArekKeyAaus", element.arek_key_aaus),
                        Abfragen.ErzeugeParameter("@ArekPosRef", element.arek_pos_ref),
                        Abfragen.ErzeugeParameter("@ArekAb", element.arek_ab),
                    };
        }

        /// <summary>
        /// Each call replaces the previous messages with the result of a new ArekPruefung run on
        /// this element.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Arek element)
        {
            AktuelleFehlermeldungen = new ArekPruefung().Pruefe(element);
        }
    }
}
