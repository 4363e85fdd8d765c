/*
 * Maps rows of the bpag table to Bpag objects and back by supplying the SQL text, the row mapping
 * and the parameter lists that the DatenMapper<Bpag> base class declares as overrides.
 * _DefiniereGenerierteSqlStatements fills the statement fields. The WHERE clauses of the single
 * select, the update and the delete all match the same seven key columns.
 * _ErstelleParameterListeFuerLoeschung supplies exactly those seven values, while
 * _ErstelleParameterListeFuerSpeicherung supplies all 31 columns. Column names, C# types and
 * @-names must stay in step across the SQL strings, ErzeugeDatenObjektAus and both parameter
 * lists.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    // ReSharper disable RedundantNameQualifier       Gruende der Nachvollziehbarkeit im generierten Quelltext

    public partial class BpagMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Selects every row of one bpag_mandant value and needs no key parameters.
            _SqlSelectAlle = @"SELECT * FROM dbo.bpag WHERE bpag_mandant = @Mandant";
            // The seven key columns pos_ref, key_fili, lfd_nr, key_aaus, mandant, key_agru and
            // bestnr form the row match here, in _SqlDelete and in _SqlUpdate. A row is found only
            // when all seven are equal.
            _SqlSelectEinen = "SELECT * FROM bpag WHERE bpag_pos_ref = @BpagPosRef" +
                              "   AND bpag_key_fili = @BpagKeyFili" +
                              "   AND bpag_lfd_nr = @BpagLfdNr" +
                              "   AND bpag_key_aaus = @BpagKeyAaus" +
                              "   AND bpag_mandant = @BpagMandant" +
                              "   AND bpag_key_agru = @BpagKeyAgru" +
                              "   AND bpag_bestnr = @BpagBestnr";
            // Removes at most the one row whose seven key columns equal the seven parameters from
            // _ErstelleParameterListeFuerLoeschung.
            _SqlDelete = "DELETE FROM bpag WHERE bpag_pos_ref = @BpagPosRef" +
                         "   AND bpag_key_fili = @BpagKeyFili" +
                         "   AND bpag_lfd_nr = @BpagLfdNr" +
                         "   AND bpag_key_aaus = @BpagKeyAaus" +
                         "   AND bpag_mandant = @BpagMandant" +
                         "   AND bpag_key_agru = @BpagKeyAgru" +
                         "   AND bpag_bestnr = @BpagBestnr";
            // Sets the 24 non-key columns. The seven key columns appear only in WHERE, so this
            // statement never changes a row's key. The row is located by whatever key values the
            // element currently holds.
            _SqlUpdate = " UPDATE bpag" +
                         "    SET bpag_liefzeit = @BpagLiefzeit," +
                         "        bpag_ek = @BpagEk," +
                         "        bpag_menge = @BpagMenge," +
                         "        bpag_statusWE = @BpagStatusWE," +
                         "        bpag_eing_menge = @BpagEingMenge," +
                         "        bpag_verk_menge = @BpagVerkMenge," +
                         "        bpag_warengrp = @BpagWarengrp," +
                         "        bpag_farbe = @BpagFarbe," +
                         "        bpag_key_herst = @BpagKeyHerst," +
                         "        bpag_ek_brutto = @BpagEkBrutto," +
                         "        bpag_key_saison_agru = @BpagKeySaisonAgru," +
                         "        bpag_Stat_Lief = @BpagStatLief," +
                         "        bpag_prlg = @BpagPrlg," +
                         "        bpag_key_prlp = @BpagKeyPrlp," +
                         "        bpag_vk_soll_brutto = @BpagVkSollBrutto," +
                         "        bpag_vk_soll_netto = @BpagVkSollNetto," +
                         "        bpag_ek_kosten = @BpagEkKosten," +
                         "        bpag_Editdat = @BpagEditdat," +
                         "        bpag_EditDat_Laptop = @BpagEditDatLaptop," +
                         "        bpag_ek_lief = @BpagEkLief," +
                         "        bpag_key_prak = @BpagKeyPrak," +
                         "        bpag_key_vert = @BpagKeyVert," +
                         "        bpag_geprueft = @BpagGeprueft," +
                         "        bpag_key_akez = @BpagKeyAkez" +
                         " WHERE bpag_pos_ref = @BpagPosRef" +
                         "   AND bpag_key_fili = @BpagKeyFili" +
                         "   AND bpag_lfd_nr = @BpagLfdNr" +
                         "   AND bpag_key_aaus = @BpagKeyAaus" +
                         "   AND bpag_mandant = @BpagMandant" +
                         "   AND bpag_key_agru = @BpagKeyAgru" +
                         "   AND bpag_bestnr = @BpagBestnr";
            // The column list and the VALUES list pair up by position, with 31 entries each. A
            // column added at one place in one list must go to the same place in the other.
            _SqlInsert = "INSERT bpag (bpag_pos_ref, bpag_key_fili, bpag_lfd_nr, bpag_key_aaus," +
                         "   bpag_mandant, bpag_key_agru, bpag_bestnr, bpag_liefzeit," +
                         "   bpag_ek, bpag_menge, bpag_statusWE, bpag_eing_menge," +
                         "   bpag_verk_menge, bpag_warengrp, bpag_farbe, bpag_key_herst," +
                         "   bpag_ek_brutto, bpag_key_saison_agru, bpag_Stat_Lief, bpag_prlg," +
                         "   bpag_key_prlp, bpag_vk_soll_brutto, bpag_vk_soll_netto, bpag_ek_kosten," +
                         "   bpag_Editdat, bpag_EditDat_Laptop, bpag_ek_lief, bpag_key_prak," +
                         "   bpag_key_vert, bpag_geprueft, bpag_key_akez)" +
                         " VALUES (@BpagPosRef, @BpagKeyFili, @BpagLfdNr, @BpagKeyAaus," +
                         "   @BpagMandant, @BpagKeyAgru, @BpagBestnr, @BpagLiefzeit," +
                         "   @BpagEk, @BpagMenge, @BpagStatusWE, @BpagEingMenge," +
                         "   @BpagVerkMenge, @BpagWarengrp, @BpagFarbe, @BpagKeyHerst," +
                         "   @BpagEkBrutto, @BpagKeySaisonAgru, @BpagStatLief, @BpagPrlg," +
                         "   @BpagKeyPrlp, @BpagVkSollBrutto, @BpagVkSollNetto, @BpagEkKosten," +
                         "   @BpagEditdat, @BpagEditDatLaptop, @BpagEkLief, @BpagKeyPrak," +
                         "   @BpagKeyVert, @BpagGeprueft, @BpagKeyAkez)";
            // Deletes all rows of the tenant given by @Mandant, with no further condition in the
            // statement text.
            _SqlDeleteFuerFilter = @"DELETE FROM bpag WHERE bpag_mandant = @Mandant";
        }


        /// <summary>
        /// Throws a parameterless ArgumentException when bpag_pos_ref, bpag_lfd_nr, bpag_key_aaus
        /// or bpag_mandant is zero or negative. For example, bpag_lfd_nr = 0 throws even if every
        /// other key is set. Only these four keys are tested here.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Bpag element)
        {
            // bpag_pos_ref, bpag_key_aaus and bpag_mandant are read as byte in
            // ErzeugeDatenObjektAus, so for values loaded from the table this test can only fail
            // on 0.
            if ((element.bpag_pos_ref <= 0) || (element.bpag_lfd_nr <= 0) || (element.bpag_key_aaus <= 0) || (element.bpag_mandant <= 0))
                throw new ArgumentException();
        }


        /// <summary>
        /// Builds a Bpag from the current record, reading each column by name with the type given
        /// as the type argument. Nine properties are read as nullable types (decimal?, int?,
        /// short?, DateTime?), and four are read as string. Column names keep the table's spelling,
        /// such as bpag_statusWE or bpag_EditDat_Laptop, while the properties are all lower case.
        /// Status is set to ElementStatus.Geladen for every object built here.
        /// </summary>
        public override Bpag ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Bpag {
                                        bpag_pos_ref = _ErmittleWert<byte>(datensatz, "bpag_pos_ref"),
                                        bpag_key_fili = _ErmittleWert<int>(datensatz, "bpag_key_fili"),
                                        bpag_lfd_nr = _ErmittleWert<short>(datensatz, "bpag_lfd_nr"),
                                        bpag_key_aaus = _ErmittleWert<byte>(datensatz, "bpag_key_aaus"),
                                        bpag_mandant = _ErmittleWert<byte>(datensatz, "bpag_mandant"),
                                        bpag_key_agru = _ErmittleWert<int>(datensatz, "bpag_key_agru"),
                                        bpag_bestnr = _ErmittleWert<int>(datensatz, "bpag_bestnr"),
                                        bpag_liefzeit = _ErmittleWert<DateTime>(datensatz, "bpag_liefzeit"),
                                        bpag_ek = _ErmittleWert<decimal>(datensatz, "bpag_ek"),
                                        bpag_menge = _ErmittleWert<decimal>(datensatz, "bpag_menge"),
                                        bpag_statuswe = _ErmittleWert<byte>(datensatz, "bpag_statusWE"),
                                        bpag_eing_menge = _ErmittleWert<decimal?>(datensatz, "bpag_eing_menge"),
                                        bpag_verk_menge = _ErmittleWert<decimal?>(datensatz, "bpag_verk_menge"),
                                        bpag_warengrp = _ErmittleWert<string>(datensatz, "bpag_warengrp"),
                                        bpag_farbe = _ErmittleWert<string>(datensatz, "bpag_farbe"),
                                        bpag_key_herst = _ErmittleWert<int?>(datensatz, "bpag_key_herst"),
                                        bpag_ek_brutto = _ErmittleWert<decimal>(datensatz, "bpag_ek_brutto"),
                                        bpag_key_saison_agru = _ErmittleWert<short?>(datensatz, "bpag_key_saison_agru"),
                                        bpag_stat_lief = _ErmittleWert<string>(datensatz, "bpag_Stat_Lief"),
                                        bpag_prlg = _ErmittleWert<string>(datensatz, "bpag_prlg"),
                                        bpag_key_prlp = _ErmittleWert<byte>(datensatz, "bpag_key_prlp"),
                                        bpag_vk_soll_brutto = _ErmittleWert<decimal>(datensatz, "bpag_vk_soll_brutto"),
                                        bpag_vk_soll_netto = _ErmittleWert<decimal>(datensatz, "bpag_vk_soll_netto"),
                                        bpag_ek_kosten = _ErmittleWert<decimal>(datensatz, "bpag_ek_kosten"),
                                        bpag_editdat = _ErmittleWert<DateTime>(datensatz, "bpag_Editdat"),
                                        bpag_editdat_laptop = _ErmittleWert<DateTime?>(datensatz, "bpag_EditDat_Laptop"),
                                        bpag_ek_lief = _ErmittleWert<decimal>(datensatz, "bpag_ek_lief"),
                                        bpag_key_prak = _ErmittleWert<int?>(datensatz, "bpag_key_prak"),
                                        bpag_key_vert = _ErmittleWert<int?>(datensatz, "bpag_key_vert"),
                                        bpag_geprueft = _ErmittleWert<DateTime?>(datensatz, "bpag_geprueft"),
                                        bpag_key_akez = _ErmittleWert<int?>(datensatz, "bpag_key_akez"),
                                        Status = ElementStatus.Geladen
                                    };
        }


        /// <summary>
        /// Returns 31 parameters in the column order of _SqlInsert, named after the @-placeholders
        /// that _SqlInsert and _SqlUpdate share. _SqlUpdate ignores none of them, since the key
        /// parameters feed its WHERE clause. Nullable properties are handed to
        /// Abfragen.ErzeugeParameter as they are; a null bpag_key_herst, for example, is passed on
        /// as null.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Bpag element)
        {
            return new[] {
                                                Abfragen.ErzeugeParameter("@BpagPosRef", element.bpag_pos_ref),
                                                Abfragen.ErzeugeParameter("@BpagKeyFili", element.bpag_key_fili),
                                                Abfragen.ErzeugeParameter("@BpagLfdNr", element.bpag_lfd_nr),
                                                Abfragen.ErzeugeParameter("@BpagKeyAaus", element.bpag_key_aaus),
                                                Abfragen.ErzeugeParameter("@BpagMandant", element.bpag_mandant),
                                                Abfragen.ErzeugeParameter("@BpagKeyAgru", element.bpag_key_agru),
                                                Abfragen.ErzeugeParameter("@BpagBestnr", element.bpag_bestnr),
                                                Abfragen.ErzeugeParameter("@BpagLiefzeit", element.bpag_liefzeit),
                                                Abfragen.ErzeugeParameter("@BpagEk", element.bpag_ek),
                                                Abfragen.ErzeugeParameter("@BpagMenge", element.bpag_menge),
                                                Abfragen.ErzeugeParameter("@BpagStatusWE", element.bpag_statuswe),
                                                Abfragen.ErzeugeParameter("@BpagEingMenge", element.bpag_eing_menge),
                                                Abfragen.ErzeugeParameter("@BpagVerkMenge", element.bpag_verk_menge),
                                                Abfragen.ErzeugeParameter("@BpagWarengrp", element.bpag_warengrp),
                                                Abfragen.ErzeugeParameter("@BpagFarbe", element.bpag_farbe),
                                                Abfragen.ErzeugeParameter("@BpagKeyHerst", element.bpag_key_herst),
                                                Abfragen.ErzeugeParameter("@BpagEkBrutto", element.bpag_ek_brutto),
                                                Abfragen.ErzeugeParameter("@BpagKeySaisonAgru", element.bpag_key_saison_agru),
                                                Abfragen.ErzeugeParameter("@BpagStatLief", element.bpag_stat_lief),
                                                Abfragen.ErzeugeParameter("@BpagPrlg", element.bpag_prlg),
                                                Abfragen.ErzeugeParameter("@BpagKeyPrlp", element.bpag_key_prlp),
                                                Abfragen.ErzeugeParameter("@BpagVkSollBrutto", element.bpag_vk_soll_brutto),
                                                Abfragen.ErzeugeParameter("@BpagVkSollNetto", element.bpag_vk_soll_netto),
                                                Abfragen.ErzeugeParameter("@BpagEkKosten", element.bpag_ek_kosten),
                                                Abfragen.ErzeugeParameter("@BpagEditdat", element.bpag_editdat),
                                                Abfragen.ErzeugeParameter("@BpagEditDatLaptop", element.bpag_editdat_laptop),
                                                Abfragen.ErzeugeParameter("@BpagEkLief", element.bpag_ek_lief),
                                                Abfragen.ErzeugeParameter("@BpagKeyPrak", element.bpag_key_prak),
                                                Abfragen.ErzeugeParameter("@BpagKeyVert", element.bpag_key_vert),
                                                Abfragen.ErzeugeParameter("@BpagGeprueft", element.bpag_geprueft),
                                                Abfragen.ErzeugeParameter("@BpagKeyAkez", element.bpag_key_akez)
                                            };
        }


        /// <summary>
        /// Supplies only the seven key values that _SqlDelete and _SqlSelectEinen compare in their
        /// WHERE clauses.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Bpag element)
        {
            return new[] {
                                                Abfragen.ErzeugeParameter("@BpagPosRef", element.bpag_pos_ref),
                                                Abfragen.ErzeugeParameter("@BpagKeyFili", element.bpag_key_fili),
                                                Abfragen.ErzeugeParameter("@BpagLfdNr", element.bpag_lfd_nr),
                                                Abfragen.ErzeugeParameter("@BpagKeyAaus", element.bpag_key_aaus),
                                                Abfragen.ErzeugeParameter("@BpagMandant", element.bpag_mandant),
                                                Abfragen.ErzeugeParameter("@BpagKeyAgru", element.bpag_key_agru),
                                                Abfragen.ErzeugeParameter("@BpagBestnr", element.bpag_bestnr)
                                            };
        }


        /// <summary>
        /// Creates a fresh BpagPruefung on every call. The FehlerObjekt its Pruefe returns replaces
        /// AktuelleFehlermeldungen, so messages from an earlier element do not remain.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Bpag element)
        {
            AktuelleFehlermeldungen = new BpagPruefung().Pruefe(element);
        }
    }
    // Ende: class BpagMapper_Generiert

    // ReSharper restore RedundantNameQualifier
}
