/*
 * Maps rows of dbo.arvk to Arvk objects and back as overrides of DatenMapper members. The class
 * supplies the SQL texts in the _Sql fields, a key check, a record-to-object conversion, parameter
 * arrays whose names match the placeholders in those texts, and a validation hook. Keyed
 * statements use @Arvk-prefixed parameter names, while the list and filter statements use
 * @Mandant. Any new column has to be added to the INSERT column and VALUES lists, to the UPDATE
 * SET list when it is not a key, to ErzeugeDatenObjektAus and to the storage parameter list.
 */
using System.Data;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class ArvkMapper : DatenMapper<Arvk>, IArvkMapper
    {
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list reads only the mandant column, one row per matching record.
            _SqlSelectKurzliste = "SELECT arvk_mandant FROM dbo.arvk WHERE arvk_mandant = @Mandant";
        }

        public override void LoescheFuerFilter(ServerParameter serverParameter, System.Collections.Generic.IList<global::GlobaleDefinitionen.Filterkriterium> filterkriterien)
        {
        }



        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Uses @Mandant rather than @ArvkMandant, so the storage parameter list cannot serve
            // this statement and the caller must supply a separate @Mandant parameter.
            _SqlSelectAlle =
                "SELECT * "+
                "FROM dbo.arvk "+
                "WHERE arvk_mandant = @Mandant";

            // One row is identified by six columns: mandant, agru, aaus, fili, pos_ref and ab.
            _SqlSelectEinen =
                "SELECT * "+
                "FROM dbo.arvk " +
                "WHERE arvk_mandant = @ArvkMandant "+
                "  AND arvk_key_agru = @ArvkKeyAgru "+
                "  AND arvk_key_aaus = @ArvkKeyAaus "+
                "  AND arvk_key_fili = @ArvkKeyFili "+
                "  AND arvk_pos_ref = @ArvkPosRef "+
                "  AND arvk_ab = @ArvkAb";

            // Only four of the six key columns appear here, so one delete removes every row with
            // the same mandant, agru, aaus and ab, whatever its fili and pos_ref; for example,
            // rows for branches 1 and 2 with equal other keys are both deleted.
            _SqlDelete =
                "DELETE FROM dbo.arvk " +
                "WHERE arvk_mandant = @ArvkMandant "+
                "  AND arvk_key_agru = @ArvkKeyAgru "+
                "  AND arvk_key_aaus = @ArvkKeyAaus "+
                "  AND arvk_ab = @ArvkAb";

            // Sets every non-key column and filters on the same six key columns as
            // _SqlSelectEinen, so the update touches at most the row that query would return.
            _SqlUpdate =
                " UPDATE dbo.arvk  "+
                "  SET arvk_redgru = @ArvkRedgru, "+
                "       arvk_vk_soll = @ArvkVkSoll, "+
                "       arvk_vk_akt = @ArvkVkAkt, "+
                "       arvk_mond = @ArvkMond, "+
                "       arvk_vk_redu = @ArvkVkRedu, "+
                "       arvk_aufs = @ArvkAufs, "+
                "       arvk_memo = @ArvkMemo, "+
                "       arvk_aktiv = @ArvkAktiv, "+
                "       arvk_aktion = @ArvkAktion, "+
                "       arvk_editor = @ArvkEditor, "+
                "       arvk_editdat = @ArvkEditdat, "+
                "       arvk_prlg = @ArvkPrlg, "+
                "       arvk_key_prlp = @ArvkKeyPrlp, "+
                "       arvk_vk_auswert = @ArvkVkAuswert "+
                "WHERE arvk_mandant = @ArvkMandant "+
                "  AND arvk_key_agru = @ArvkKeyAgru "+
                "  AND arvk_key_aaus = @ArvkKeyAaus "+
                "  AND arvk_key_fili = @ArvkKeyFili "+
                "  AND arvk_pos_ref = @ArvkPosRef "+
                "  AND arvk_ab = @ArvkAb";

            // The column list and the VALUES list must stay in the same order, because values are
            // matched by position.
            _SqlInsert =
                "INSERT dbo.arvk "+
                "(arvk_mandant, arvk_key_agru, arvk_key_aaus, arvk_key_fili, "+
                "  arvk_pos_ref, arvk_ab, arvk_redgru, arvk_vk_soll, "+
                "  arvk_vk_akt, arvk_mond, arvk_vk_redu, arvk_aufs, "+
                "  arvk_memo, arvk_aktiv, arvk_aktion, arvk_editor, "+
                "  arvk_editdat, arvk_prlg, arvk_key_prlp, arvk_vk_auswert) "+
                "VALUES (@ArvkMandant, @ArvkKeyAgru, @ArvkKeyAaus, @ArvkKeyFili, "+
                "  @ArvkPosRef, @ArvkAb, @ArvkRedgru, @ArvkVkSoll, "+
                "  @ArvkVkAkt, @ArvkMond, @ArvkVkRedu, @ArvkAufs, "+
                "  @ArvkMemo, @ArvkAktiv, @ArvkAktion, @ArvkEditor, "+
                "  @ArvkEditdat, @ArvkPrlg, @ArvkKeyPrlp, @ArvkVkAuswert)";

            _SqlDeleteFuerFilter =
                "DELETE FROM dbo.arvk " +
                "WHERE arvk_mandant = @Mandant";
        }

        /// <summary>
        /// All three checked fields are read as byte, so the check fails only when one of them is
        /// 0; for example, pos_ref 0 throws, while pos_ref 1 passes. agru, fili and ab are not
        /// checked. The ArgumentException carries no message.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Arvk element)
        {
            if (element.arvk_mandant <= 0 || element.arvk_key_aaus <= 0 || element.arvk_pos_ref <= 0)
            {
                throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// Each type argument has to fit the column's stored type; vk_soll, mond and aktiv are read
        /// as nullable, so NULL in those columns is kept as null. Every object built here gets
        /// Status ElementStatus.Vorhanden.
        /// </summary>
        public override Arvk ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Arvk
            {
                arvk_mandant = _ErmittleWert<byte>(datensatz, "arvk_mandant"),
                arvk_key_agru = _ErmittleWert<int>(datensatz, "arvk_key_agru"),
                arvk_key_aaus = _ErmittleWert<byte>(datensatz, "arvk_key_aaus"),
                arvk_key_fili = _ErmittleWert<int>(datensatz, "arvk_key_fili"),
                arvk_pos_ref = _ErmittleWert<byte>(datensatz, "arvk_pos_ref"),
                arvk_ab = _ErmittleWert<System.DateTime>(datensatz, "arvk_ab"),
                arvk_redgru = _ErmittleWert<string>(datensatz, "arvk_redgru"),
                arvk_vk_soll = _ErmittleWert<decimal?>(datensatz, "arvk_vk_soll"),
                arvk_vk_akt = _ErmittleWert<decimal>(datensatz, "arvk_vk_akt"),
                arvk_mond = _ErmittleWert<decimal?>(datensatz, "arvk_mond"),
                arvk_vk_redu = _ErmittleWert<decimal>(datensatz, "arvk_vk_redu"),
                arvk_aufs = _ErmittleWert<decimal>(datensatz, "arvk_aufs"),
                arvk_memo = _ErmittleWert<string>(datensatz, "arvk_memo"),
                arvk_aktiv = _ErmittleWert<bool?>(datensatz, "arvk_aktiv"),
                arvk_aktion = _ErmittleWert<int>(datensatz, "arvk_aktion"),
                arvk_editor = _ErmittleWert<short>(datensatz, "arvk_editor"),
                arvk_editdat = _ErmittleWert<System.DateTime>(datensatz, "arvk_editdat"),
                arvk_prlg = _ErmittleWert<string>(datensatz, "arvk_prlg"),
                arvk_key_prlp = _ErmittleWert<byte>(datensatz, "arvk_key_prlp"),
                arvk_vk_auswert = _ErmittleWert<decimal>(datensatz, "arvk_vk_auswert"),
                Status = ElementStatus.Vorhanden
            };
        }

        /// <summary>
        /// These twenty entries cover every placeholder of _SqlInsert, _SqlUpdate and
        /// _SqlSelectEinen, so one array can be bound to any of them.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Arvk element)
        {
            return new[]
            {
                Abfragen.ErzeugeParameter("@ArvkMandant", element.arvk_mandant),
                Abfragen.ErzeugeParameter("@ArvkKeyAgru", element.arvk_key_agru),
                Abfragen.ErzeugeParameter("@ArvkKeyAaus", element.arvk_key_aaus),
                Abfragen.ErzeugeParameter("@ArvkKeyFili", element.arvk_key_fili),
                Abfragen.ErzeugeParameter("@ArvkPosRef", element.arvk_pos_ref),
                Abfragen.ErzeugeParameter("@ArvkAb", element.arvk_ab),
                Abfragen.ErzeugeParameter("@ArvkRedgru", element.arvk_redgru),
                Abfragen.ErzeugeParameter("@ArvkVkSoll", element.arvk_vk_soll),
                Abfragen.ErzeugeParameter("@ArvkVkAkt", element.arvk_vk_akt),
                Abfragen.ErzeugeParameter("@ArvkMond", element.arvk_mond),
                Abfragen.ErzeugeParameter("@ArvkVkRedu", element.arvk_vk_redu),
                Abfragen.ErzeugeParameter("@ArvkAufs", element.arvk_aufs),
                Abfragen.ErzeugeParameter("@ArvkMemo", element.arvk_memo),
                Abfragen.ErzeugeParameter("@ArvkAktiv", element.arvk_aktiv),
                Abfragen.ErzeugeParameter("@ArvkAktion", element.arvk_aktion),
                Abfragen.ErzeugeParameter("@ArvkEditor", element.arvk_editor),
                Abfragen.ErzeugeParameter("@ArvkEditdat", element.arvk_editdat),
                Abfragen.ErzeugeParameter("@ArvkPrlg", element.arvk_prlg),
                Abfragen.ErzeugeParameter("@ArvkKeyPrlp", element.arvk_key_prlp),
                Abfragen.ErzeugeParameter("@ArvkVkAuswert", element.arvk_vk_auswert),
            };
        }

        /// <summary>
        /// Exactly the four placeholders used in _SqlDelete; fili and pos_ref are not needed.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Arvk element)
        {
            return new[]
            {
                Abfragen.ErzeugeParameter("@ArvkMandant", element.arvk_mandant),
                Abfragen.ErzeugeParameter("@ArvkKeyAgru", element.arvk_key_agru),
                Abfragen.ErzeugeParameter("@ArvkKeyAaus", element.arvk_key_aaus),
                Abfragen.ErzeugeParameter("@ArvkAb", element.arvk_ab)
            };
        }


        /// <summary>
        /// Each call replaces AktuelleFehlermeldungen with the result of a fresh ArvkPruefung, so
        /// messages from earlier elements do not carry over.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Arvk element)
        {
            AktuelleFehlermeldungen = new ArvkPruefung().Pruefe(element);
        }
    }
}
