/*
 * Maps rows of table dbo.rqfv to Rqfv objects and back for the DatenMapper base. Besides the
 * article and shop fields it carries a source shop, several key columns and a position reference.
 * Every statement is limited to one rqfv_mandant value, and the single-row statements also filter
 * on rqfv_key_rqfv. ErzeugeDatenObjektAus builds unchanged objects from records. The two
 * parameter-list methods bind object values to the @Rqfv… names the statements use, and
 * RqfvPruefung supplies the validation messages.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Only overrides are declared here; the SQL fields, AktuelleFehlermeldungen and _ErmittleWert
    /// come from the base, and this class holds no fields of its own.
    /// </summary>
    public class RqfvMapper : DatenMapper<Rqfv>, IRqfvMapper
    {
        /// <summary>
        /// Sets the short-list query and an insert, but not _SqlDeleteFuerFilter, which only the
        /// other override assigns. This insert leaves out rqfv_key_rqfv and rqfv_editdat. Both
        /// overrides assign _SqlInsert, so whichever of the two runs later decides which insert
        /// text stays.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Returns only the client column, one identical value per row of that client. @Mandant
            // is a different name from @RqfvMandant and appears in neither parameter list below.
            _SqlSelectKurzliste =
                "SELECT rqfv_mandant FROM dbo.rqfv WHERE rqfv_mandant = @Mandant";

            // Names twenty parameters. The save list also carries @RqfvKeyRqfv and @RqfvEditdat,
            // which this text does not use.
            _SqlInsert =
            "INSERT dbo.rqfv (rqfv_mandant, rqfv_id, rqfv_amount,"
            +
            "   rqfv_date, rqfv_shop, rqfv_shop_gln, rqfv_gtin,"
            +
            "   rqfv_articlenumber, rqfv_inputsize, rqfv_user, rqfv_from_shop,"
            +
            "   rqfv_from_shop_gln, rqfv_key_agru, rqfv_key_aaus, rqfv_key_fili_von,"
            +
            "   rqfv_key_fili_an, rqfv_pos_ref, rqfv_sender_id, rqfv_erfolgreich_gebucht,"
            +
            "   rqfv_error) VALUES (@RqfvMandant, @RqfvId, @RqfvAmount,"
            +
            "   @RqfvDate, @RqfvShop, @RqfvShopGln, @RqfvGtin,"
            +
            "   @RqfvArticlenumber, @RqfvInputsize, @RqfvUser, @RqfvFromShop,"
            +
            "   @RqfvFromShopGln, @RqfvKeyAgru, @RqfvKeyAaus, @RqfvKeyFiliVon,"
            +
            "   @RqfvKeyFiliAn, @RqfvPosRef, @RqfvSenderId, @RqfvErfolgreichGebucht,"
            +
            "   @RqfvError)";
        }

        /// <summary>
        /// Sets the full statement set keyed by client and rqfv_key_rqfv. Its insert also writes
        /// the key and rqfv_editdat from the object.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle =
                "SELECT * FROM dbo.rqfv WHERE rqfv_mandant = @Mandant";

            _SqlSelectEinen =
            "SELECT * FROM dbo.rqfv WHERE rqfv_mandant = @RqfvMandant"
            +
            "   AND rqfv_key_rqfv = @RqfvKeyRqfv";

            // Uses the same WHERE clause and parameter names as _SqlSelectEinen, so the two-value
            // deletion list matches both.
            _SqlDelete =
                "DELETE FROM dbo.rqfv WHERE rqfv_mandant = @RqfvMandant"
            +
            "   AND rqfv_key_rqfv = @RqfvKeyRqfv";

            // Writes twenty columns, every column except client and rqfv_key_rqfv, which only
            // locate the row. This includes the source shop, the two fili keys and rqfv_editdat,
            // all taken from the object. Example: client 2 and key 7 change only the row where
            // rqfv_mandant = 2 and rqfv_key_rqfv = 7.
            _SqlUpdate =
            " UPDATE dbo.rqfv"
            +
            "    SET rqfv_id = @RqfvId,"
            +
            "        rqfv_amount = @RqfvAmount,"
            +
            "        rqfv_date = @RqfvDate,"
            +
            "        rqfv_shop = @RqfvShop,"
            +
            "        rqfv_shop_gln = @RqfvShopGln,"
            +
            "        rqfv_gtin = @RqfvGtin,"
            +
            "        rqfv_articlenumber = @RqfvArticlenumber,"
            +
            "        rqfv_inputsize = @RqfvInputsize,"
            +
            "        rqfv_user = @RqfvUser,"
            +
            "        rqfv_from_shop = @RqfvFromShop,"
            +
            "        rqfv_from_shop_gln = @RqfvFromShopGln,"
            +
            "        rqfv_key_agru = @RqfvKeyAgru,"
            +
            "        rqfv_key_aaus = @RqfvKeyAaus,"
            +
            "        rqfv_key_fili_von = @RqfvKeyFiliVon,"
            +
            "        rqfv_key_fili_an = @RqfvKeyFiliAn,"
            +
            "        rqfv_pos_ref = @RqfvPosRef,"
            +
            "        rqfv_sender_id = @RqfvSenderId,"
            +
            "        rqfv_erfolgreich_gebucht = @RqfvErfolgreichGebucht,"
            +
            "        rqfv_error = @RqfvError,"
            +
            "        rqfv_editdat = @RqfvEditdat"
            +
            " WHERE rqfv_mandant = @RqfvMandant"
            +
            "   AND rqfv_key_rqfv = @RqfvKeyRqfv";

            // Names twenty-two parameters, one for each entry of the save list, and stores the
            // rqfv_key_rqfv value the object holds.
            _SqlInsert =
            "INSERT dbo.rqfv (rqfv_mandant, rqfv_key_rqfv, rqfv_id, rqfv_amount,"
            +
            "   rqfv_date, rqfv_shop, rqfv_shop_gln, rqfv_gtin,"
            +
            "   rqfv_articlenumber, rqfv_inputsize, rqfv_user, rqfv_from_shop,"
            +
            "   rqfv_from_shop_gln, rqfv_key_agru, rqfv_key_aaus, rqfv_key_fili_von,"
            +
            "   rqfv_key_fili_an, rqfv_pos_ref, rqfv_sender_id, rqfv_erfolgreich_gebucht,"
            +
            "   rqfv_error, rqfv_editdat) VALUES (@RqfvMandant, @RqfvKeyRqfv, @RqfvId, @RqfvAmount,"
            +
            "   @RqfvDate, @RqfvShop, @RqfvShopGln, @RqfvGtin,"
            +
            "   @RqfvArticlenumber, @RqfvInputsize, @RqfvUser, @RqfvFromShop,"
            +
            "   @RqfvFromShopGln, @RqfvKeyAgru, @RqfvKeyAaus, @RqfvKeyFiliVon,"
            +
            "   @RqfvKeyFiliAn, @RqfvPosRef, @RqfvSenderId, @RqfvErfolgreichGebucht,"
            +
            "   @RqfvError, @RqfvEditdat)";

            // Removes every row of the client given in @Mandant, not one record.
            _SqlDeleteFuerFilter =
                "DELETE FROM dbo.rqfv WHERE rqfv_mandant = @Mandant";
        }

        /// <summary>
        /// Checks the client value only. A value of 0 or less raises an ArgumentException without a
        /// message. rqfv_key_rqfv and the other key columns are not checked.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Rqfv element)
        {
            if (element.rqfv_mandant <= 0)
            {
                throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// Reads each column by name. rqfv_shop is read as int? while rqfv_from_shop is read as
        /// plain int, and rqfv_key_aaus and rqfv_pos_ref are read as byte, like the client column.
        /// A change to any column type must be matched here. Status is set to Unveraendert so a
        /// freshly loaded object counts as unchanged.
        /// </summary>
        public override Rqfv ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Rqfv() 
            {
                rqfv_mandant = _ErmittleWert<byte>(datensatz, "rqfv_mandant"),
                rqfv_key_rqfv = _ErmittleWert<int>(datensatz, "rqfv_key_rqfv"),
                rqfv_id = _ErmittleWert<int?>(datensatz, "rqfv_id"),
                rqfv_amount = _ErmittleWert<int>(datensatz, "rqfv_amount"),
                rqfv_date = _ErmittleWert<DateTime?>(datensatz, "rqfv_date"),
                rqfv_shop = _ErmittleWert<int?>(datensatz, "rqfv_shop"),
                rqfv_shop_gln = _ErmittleWert<string>(datensatz, "rqfv_shop_gln"),
                rqfv_gtin = _ErmittleWert<string>(datensatz, "rqfv_gtin"),
                rqfv_articlenumber = _ErmittleWert<string>(datensatz, "rqfv_articlenumber"),
                rqfv_inputsize = _ErmittleWert<string>(datensatz, "rqfv_inputsize"),
                rqfv_user = _ErmittleWert<string>(datensatz, "rqfv_user"),
                rqfv_from_shop = _ErmittleWert<int>(datensatz, "rqfv_from_shop"),
                rqfv_from_shop_gln = _ErmittleWert<string>(datensatz, "rqfv_from_shop_gln"),
                rqfv_key_agru = _ErmittleWert<int>(datensatz, "rqfv_key_agru"),
                rqfv_key_aaus = _ErmittleWert<byte>(datensatz, "rqfv_key_aaus"),
                rqfv_key_fili_von = _ErmittleWert<int>(datensatz, "rqfv_key_fili_von"),
                rqfv_key_fili_an = _ErmittleWert<int>(datensatz, "rqfv_key_fili_an"),
                rqfv_pos_ref = _ErmittleWert<byte>(datensatz, "rqfv_pos_ref"),
                rqfv_sender_id = _ErmittleWert<string>(datensatz, "rqfv_sender_id"),
                rqfv_erfolgreich_gebucht = _ErmittleWert<bool>(datensatz, "rqfv_erfolgreich_gebucht"),
                rqfv_error = _ErmittleWert<string>(datensatz, "rqfv_error"),
                rqfv_editdat = _ErmittleWert<DateTime>(datensatz, "rqfv_editdat"),
                Status = ElementStatus.Unveraendert
            };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(
            Rqfv element)
        {
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter(
                    "@RqfvMandant", element.rqfv_mandant),
                Abfragen.ErzeugeParameter(
                    "@RqfvKeyRqfv", element.rqfv_key_rqfv),
                Abfragen.ErzeugeParameter(
                    "@RqfvId", element.rqfv_id),
                Abfragen.ErzeugeParameter(
                    "@RqfvAmount", element.rqfv_amount),
                Abfragen.ErzeugeParameter(
                    "@RqfvDate", element.rqfv_date),
                Abfragen.ErzeugeParameter(
                    "@RqfvShop", element.rqfv_shop),
                Abfragen.ErzeugeParameter(
                    "@RqfvShopGln", element.rqfv_shop_gln),
                Abfragen.ErzeugeParameter(
                    "@RqfvGtin", element.rqfv_gtin),
                Abfragen.ErzeugeParameter(
                    "@RqfvArticlenumber", element.rqfv_articlenumber),
                Abfragen.ErzeugeParameter(
                    "@RqfvInputsize", element.rqfv_inputsize),
                Abfragen.ErzeugeParameter(
                    "@RqfvUser", element.rqfv_user),
                Abfragen.ErzeugeParameter(
                    "@RqfvFromShop", element.rqfv_from_shop),
                Abfragen.ErzeugeParameter(
                    "@RqfvFromShopGln", element.rqfv_from_shop_gln),
                Abfragen.ErzeugeParameter(
                    "@RqfvKeyAgru", element.rqfv_key_agru),
                Abfragen.ErzeugeParameter(
                    "@RqfvKeyAaus", element.rqfv_key_aaus),
                Abfragen.ErzeugeParameter(
                    "@RqfvKeyFiliVon", element.rqfv_key_fili_von),
                Abfragen.ErzeugeParameter(
                    "@RqfvKeyFiliAn", element.rqfv_key_fili_an),
                Abfragen.ErzeugeParameter(
                    "@RqfvPosRef", element.rqfv_pos_ref),
                Abfragen.ErzeugeParameter(
                    "@RqfvSenderId", element.rqfv_sender_id),
                Abfragen.ErzeugeParameter(
                    "@RqfvErfolgreichGebucht", element.rqfv_erfolgreich_gebucht),
                Abfragen.ErzeugeParameter(
                    "@RqfvError", element.rqfv_error),
                Abfragen.ErzeugeParameter(
                    "@RqfvEditdat", element.rqfv_editdat)};
        }

        /// <summary>
        /// Holds only the two values in the WHERE clause of _SqlDelete; the source shop, the fili
        /// keys and the other fields play no part in deletion.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(
            Rqfv element)
        {
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter(
                    "@RqfvMandant", element.rqfv_mandant),
                Abfragen.ErzeugeParameter(
                    "@RqfvKeyRqfv", element.rqfv_key_rqfv)};
        }

        /// <summary>
        /// Replaces AktuelleFehlermeldungen with the result of a new RqfvPruefung run on this
        /// element, so messages from an earlier element do not remain.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Rqfv element)
        {
            AktuelleFehlermeldungen =
                new RqfvPruefung().Pruefe(element);
        }
    }
}
