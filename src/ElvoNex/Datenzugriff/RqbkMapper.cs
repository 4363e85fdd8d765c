/*
 * Maps rows of table dbo.rqbk to Rqbk objects and back for the DatenMapper base. Two overrides
 * fill the SQL text fields. Every statement is limited to one client value in rqbk_mandant, and
 * the single-row statements also filter on rqbk_key_rqbk. ErzeugeDatenObjektAus turns a read
 * record into an object marked unchanged, and the two parameter-list methods bind an object's
 * values to the @Rqbk… names those statements use. Only the client value is checked as a key
 * field; field validation comes from RqbkPruefung.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Only overrides are declared here; _SqlInsert, AktuelleFehlermeldungen and _ErmittleWert come
    /// from the base, and this class holds no fields of its own.
    /// </summary>
    public class RqbkMapper : DatenMapper<Rqbk>, IRqbkMapper
    {
        /// <summary>
        /// Sets the short-list query, an insert and the per-client delete. This insert leaves out
        /// rqbk_key_rqbk and rqbk_editdat, so those columns get whatever the table provides for
        /// omitted columns. _DefiniereGenerierteSqlStatements assigns _SqlInsert and
        /// _SqlDeleteFuerFilter too, and whichever of the two methods runs later decides which text
        /// stays.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Returns only the client column, so a client with three rows yields three identical
            // values. @Mandant is a different name from @RqbkMandant and is not in either
            // parameter list below.
            _SqlSelectKurzliste =
                "SELECT rqbk_mandant FROM dbo.rqbk WHERE rqbk_mandant = @Mandant";

            // Names thirteen parameters. The save list also carries @RqbkKeyRqbk and @RqbkEditdat,
            // which this text does not use.
            _SqlInsert =
            "INSERT dbo.rqbk (rqbk_mandant, rqbk_id, rqbk_amount,"
            +
            "   rqbk_date, rqbk_shop, rqbk_shop_gln, rqbk_gtin,"
            +
            "   rqbk_articlenumber, rqbk_inputsize, rqbk_user, rqbk_sender_id,"
            +
            "   rqbk_erfolgreich_gebucht, rqbk_error) VALUES (@RqbkMandant, @RqbkId, @RqbkAmount,"
            +
            "   @RqbkDate, @RqbkShop, @RqbkShopGln, @RqbkGtin,"
            +
            "   @RqbkArticlenumber, @RqbkInputsize, @RqbkUser, @RqbkSenderId,"
            +
            "   @RqbkErfolgreichGebucht, @RqbkError)";

            // Removes every row of the client given in @Mandant, not a single record.
            _SqlDeleteFuerFilter =
                "DELETE FROM dbo.rqbk WHERE rqbk_mandant = @Mandant";
        }

        /// <summary>
        /// Sets the full statement set keyed by client and rqbk_key_rqbk. Its insert writes the key
        /// and rqbk_editdat explicitly from the object.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle =
                "SELECT * FROM dbo.rqbk WHERE rqbk_mandant = @Mandant";

            _SqlSelectEinen =
            "SELECT * FROM dbo.rqbk WHERE rqbk_mandant = @RqbkMandant"
            +
            "   AND rqbk_key_rqbk = @RqbkKeyRqbk";

            // Uses the same WHERE clause and parameter names as _SqlSelectEinen, so the two-value
            // deletion list matches both.
            _SqlDelete =
                "DELETE FROM dbo.rqbk WHERE rqbk_mandant = @RqbkMandant"
            +
            "   AND rqbk_key_rqbk = @RqbkKeyRqbk";

            // Writes every column except the two key columns, which only locate the row.
            // rqbk_editdat comes from the object, not from the server clock. Example: an object
            // with client 1 and key 42 changes only the row where rqbk_mandant = 1 and
            // rqbk_key_rqbk = 42.
            _SqlUpdate =
            " UPDATE dbo.rqbk"
            +
            "    SET rqbk_id = @RqbkId,"
            +
            "        rqbk_amount = @RqbkAmount,"
            +
            "        rqbk_date = @RqbkDate,"
            +
            "        rqbk_shop = @RqbkShop,"
            +
            "        rqbk_shop_gln = @RqbkShopGln,"
            +
            "        rqbk_gtin = @RqbkGtin,"
            +
            "        rqbk_articlenumber = @RqbkArticlenumber,"
            +
            "        rqbk_inputsize = @RqbkInputsize,"
            +
            "        rqbk_user = @RqbkUser,"
            +
            "        rqbk_sender_id = @RqbkSenderId,"
            +
            "        rqbk_erfolgreich_gebucht = @RqbkErfolgreichGebucht,"
            +
            "        rqbk_error = @RqbkError,"
            +
            "        rqbk_editdat = @RqbkEditdat"
            +
            " WHERE rqbk_mandant = @RqbkMandant"
            +
            "   AND rqbk_key_rqbk = @RqbkKeyRqbk";

            // Names fifteen parameters, one for each entry of the save list, and stores whatever
            // rqbk_key_rqbk the object holds.
            _SqlInsert =
            "INSERT dbo.rqbk (rqbk_mandant, rqbk_key_rqbk, rqbk_id, rqbk_amount,"
            +
            "   rqbk_date, rqbk_shop, rqbk_shop_gln, rqbk_gtin,"
            +
            "   rqbk_articlenumber, rqbk_inputsize, rqbk_user, rqbk_sender_id,"
            +
            "   rqbk_erfolgreich_gebucht, rqbk_error, rqbk_editdat) VALUES (@RqbkMandant, @RqbkKeyRqbk, @RqbkId, @RqbkAmount,"
            +
            "   @RqbkDate, @RqbkShop, @RqbkShopGln, @RqbkGtin,"
            +
            "   @RqbkArticlenumber, @RqbkInputsize, @RqbkUser, @RqbkSenderId,"
            +
            "   @RqbkErfolgreichGebucht, @RqbkError, @RqbkEditdat)";

            _SqlDeleteFuerFilter =
                "DELETE FROM dbo.rqbk WHERE rqbk_mandant = @Mandant";
        }

        /// <summary>
        /// Checks the client value only. A value of 0 or less raises an ArgumentException without a
        /// message. rqbk_key_rqbk is not checked, so a key of 0 passes.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Rqbk element)
        {
            if (element.rqbk_mandant <= 0)
            {
                throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// Reads each column by name. rqbk_id, rqbk_date and rqbk_shop are read as int? or
        /// DateTime?, and the other value columns as plain int, bool or DateTime. Status is set to
        /// Unveraendert so a freshly loaded object counts as unchanged.
        /// </summary>
        public override Rqbk ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Rqbk() 
            {
                rqbk_mandant = _ErmittleWert<byte>(datensatz, "rqbk_mandant"),
                rqbk_key_rqbk = _ErmittleWert<int>(datensatz, "rqbk_key_rqbk"),
                rqbk_id = _ErmittleWert<int?>(datensatz, "rqbk_id"),
                rqbk_amount = _ErmittleWert<int>(datensatz, "rqbk_amount"),
                rqbk_date = _ErmittleWert<DateTime?>(datensatz, "rqbk_date"),
                rqbk_shop = _ErmittleWert<int?>(datensatz, "rqbk_shop"),
                rqbk_shop_gln = _ErmittleWert<string>(datensatz, "rqbk_shop_gln"),
                rqbk_gtin = _ErmittleWert<string>(datensatz, "rqbk_gtin"),
                rqbk_articlenumber = _ErmittleWert<string>(datensatz, "rqbk_articlenumber"),
                rqbk_inputsize = _ErmittleWert<string>(datensatz, "rqbk_inputsize"),
                rqbk_user = _ErmittleWert<string>(datensatz, "rqbk_user"),
                rqbk_sender_id = _ErmittleWert<string>(datensatz, "rqbk_sender_id"),
                rqbk_erfolgreich_gebucht = _ErmittleWert<bool>(datensatz, "rqbk_erfolgreich_gebucht"),
                rqbk_error = _ErmittleWert<string>(datensatz, "rqbk_error"),
                rqbk_editdat = _ErmittleWert<DateTime>(datensatz, "rqbk_editdat"),
                Status = ElementStatus.Unveraendert
            };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(
            Rqbk element)
        {
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter(
                    "@RqbkMandant", element.rqbk_mandant),
                Abfragen.ErzeugeParameter(
                    "@RqbkKeyRqbk", element.rqbk_key_rqbk),
                Abfragen.ErzeugeParameter(
                    "@RqbkId", element.rqbk_id),
                Abfragen.ErzeugeParameter(
                    "@RqbkAmount", element.rqbk_amount),
                Abfragen.ErzeugeParameter(
                    "@RqbkDate", element.rqbk_date),
                Abfragen.ErzeugeParameter(
                    "@RqbkShop", element.rqbk_shop),
                Abfragen.ErzeugeParameter(
                    "@RqbkShopGln", element.rqbk_shop_gln),
                Abfragen.ErzeugeParameter(
                    "@RqbkGtin", element.rqbk_gtin),
                Abfragen.ErzeugeParameter(
                    "@RqbkArticlenumber", element.rqbk_articlenumber),
                Abfragen.ErzeugeParameter(
                    "@RqbkInputsize", element.rqbk_inputsize),
                Abfragen.ErzeugeParameter(
                    "@RqbkUser", element.rqbk_user),
                Abfragen.ErzeugeParameter(
                    "@RqbkSenderId", element.rqbk_sender_id),
                Abfragen.ErzeugeParameter(
                    "@RqbkErfolgreichGebucht", element.rqbk_erfolgreich_gebucht),
                Abfragen.ErzeugeParameter(
                    "@RqbkError", element.rqbk_error),
                Abfragen.ErzeugeParameter(
                    "@RqbkEditdat", element.rqbk_editdat)};
        }

        /// <summary>
        /// Holds only the two values in the WHERE clause of _SqlDelete; the object's other fields
        /// play no part in deletion.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(
            Rqbk element)
        {
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter(
                    "@RqbkMandant", element.rqbk_mandant),
                Abfragen.ErzeugeParameter(
                    "@RqbkKeyRqbk", element.rqbk_key_rqbk)};
        }

        /// <summary>
        /// Replaces AktuelleFehlermeldungen, rather than adding to it, with the result of a new
        /// RqbkPruefung run on this element.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Rqbk element)
        {
            AktuelleFehlermeldungen =
                new RqbkPruefung().Pruefe(element);
        }
    }
}
