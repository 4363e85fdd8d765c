/*
 * Maps rows of the dbo.rqwe table to Rqwe objects and back for the DatenMapper base class. The two
 * definition methods fill the SQL texts the base class runs. The parameter builders bind element
 * values to the @Rqwe names used in those texts, and ErzeugeDatenObjektAus turns a read record
 * into an object. Statements that read or delete a whole mandant use @Mandant, while single-row
 * statements match on @RqweMandant and @RqweKeyRqwe together. Before saving, the key field is
 * checked and RqwePruefung supplies the current error messages.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class RqweMapper : DatenMapper<Rqwe>, IRqweMapper
    {
        #region implementierte Basisklassen-Methoden

        /// <summary>
        /// Both this method and _DefiniereGenerierteSqlStatements assign _SqlInsert, so whichever
        /// of them runs later decides which insert text is used.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list returns only the rqwe_mandant column for the given mandant.
            _SqlSelectKurzliste = "SELECT rqwe_mandant " +
                                  "FROM dbo.rqwe WHERE rqwe_mandant = @Mandant";

            // This insert lists neither rqwe_key_rqwe nor rqwe_editdat, so those columns get
            // whatever the table supplies for unlisted columns. The other seventeen values come
            // from the parameter list built for saving.
            _SqlInsert = "INSERT dbo.rqwe (rqwe_mandant, rqwe_id, rqwe_amount,   rqwe_date, rqwe_shop, rqwe_shop_gln, rqwe_supplier_gln,   rqwe_gtin, rqwe_articlenumber, rqwe_inputsize, rqwe_user,   rqwe_desadvnr, rqwe_ordernr, rqwe_supplier_ordernr, rqwe_sender_id,   rqwe_erfolgreich_gebucht, rqwe_error) " +
                         "VALUES (@RqweMandant, @RqweId, @RqweAmount,   @RqweDate, @RqweShop, @RqweShopGln, @RqweSupplierGln,   @RqweGtin, @RqweArticlenumber, @RqweInputsize, @RqweUser,   @RqweDesadvnr, @RqweOrdernr, @RqweSupplierOrdernr, @RqweSenderId,   @RqweErfolgreichGebucht, @RqweError)";
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Reads every row of one mandant. The @Mandant name is in neither element parameter
            // list, so whoever runs these filter statements has to bind it.
            _SqlSelectAlle = "SELECT * " +
                             "FROM dbo.rqwe " +
                             "WHERE rqwe_mandant = @Mandant";

            // Single-row read, delete and update all match on the pair of mandant and
            // rqwe_key_rqwe.
            _SqlSelectEinen = "SELECT * " +
                              "FROM dbo.rqwe " +
                              "WHERE rqwe_mandant = @RqweMandant " +
                              "  AND rqwe_key_rqwe = @RqweKeyRqwe";

            _SqlDelete = "DELETE FROM dbo.rqwe " +
                         "WHERE rqwe_mandant = @RqweMandant " +
                         "  AND rqwe_key_rqwe = @RqweKeyRqwe";

            // rqwe_mandant and rqwe_key_rqwe appear only in the WHERE clause, so an update never
            // changes the key. rqwe_editdat is written from the element's own value and is not set
            // by the database.
            _SqlUpdate = " UPDATE dbo.rqwe" +
                         "    SET rqwe_id = @RqweId," +
                         "        rqwe_amount = @RqweAmount," +
                         "        rqwe_date = @RqweDate," +
                         "        rqwe_shop = @RqweShop," +
                         "        rqwe_shop_gln = @RqweShopGln," +
                         "        rqwe_supplier_gln = @RqweSupplierGln," +
                         "        rqwe_gtin = @RqweGtin," +
                         "        rqwe_articlenumber = @RqweArticlenumber," +
                         "        rqwe_inputsize = @RqweInputsize," +
                         "        rqwe_user = @RqweUser," +
                         "        rqwe_desadvnr = @RqweDesadvnr," +
                         "        rqwe_ordernr = @RqweOrdernr," +
                         "        rqwe_supplier_ordernr = @RqweSupplierOrdernr," +
                         "        rqwe_sender_id = @RqweSenderId," +
                         "        rqwe_erfolgreich_gebucht = @RqweErfolgreichGebucht," +
                         "        rqwe_error = @RqweError," +
                         "        rqwe_editdat = @RqweEditdat" +
                         " WHERE rqwe_mandant = @RqweMandant" +
                         "   AND rqwe_key_rqwe = @RqweKeyRqwe";

            // Unlike the other insert, this one writes rqwe_key_rqwe and rqwe_editdat, so their
            // values come from the element.
            _SqlInsert = "INSERT dbo.rqwe (rqwe_mandant, rqwe_key_rqwe, rqwe_id, rqwe_amount,   rqwe_date, rqwe_shop, rqwe_shop_gln, rqwe_supplier_gln,   rqwe_gtin, rqwe_articlenumber, rqwe_inputsize, rqwe_user,   rqwe_desadvnr, rqwe_ordernr, rqwe_supplier_ordernr, rqwe_sender_id,   rqwe_erfolgreich_gebucht, rqwe_error, rqwe_editdat) " +
                         "VALUES (@RqweMandant, @RqweKeyRqwe, @RqweId, @RqweAmount,   @RqweDate, @RqweShop, @RqweShopGln, @RqweSupplierGln,   @RqweGtin, @RqweArticlenumber, @RqweInputsize, @RqweUser,   @RqweDesadvnr, @RqweOrdernr, @RqweSupplierOrdernr, @RqweSenderId,   @RqweErfolgreichGebucht, @RqweError, @RqweEditdat)";

            // Deletes every rqwe row of the mandant bound to @Mandant.
            _SqlDeleteFuerFilter = "DELETE " +
                                    "FROM dbo.rqwe " +
                                    "WHERE rqwe_mandant = @Mandant";
        }

        /// <summary>
        /// Only the mandant is checked: zero or less throws an ArgumentException with no message,
        /// and rqwe_key_rqwe is not checked at all.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Rqwe element)
        {
            if (element.rqwe_mandant <= 0)
                throw new ArgumentException();
        }

        /// <summary>
        /// Builds an Rqwe from one record by column name. rqwe_id and rqwe_shop are read as
        /// nullable ints and the other columns as their plain types. Status is set to Unveraendert,
        /// so a freshly loaded object counts as unchanged.
        /// </summary>
        public override Rqwe ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Rqwe
            {
                rqwe_mandant = _ErmittleWert<byte>(datensatz, "rqwe_mandant"),
                rqwe_key_rqwe = _ErmittleWert<int>(datensatz, "rqwe_key_rqwe"),
                rqwe_id = _ErmittleWert<int?>(datensatz, "rqwe_id"),
                rqwe_amount = _ErmittleWert<int>(datensatz, "rqwe_amount"),
                rqwe_date = _ErmittleWert<DateTime>(datensatz, "rqwe_date"),
                rqwe_shop = _ErmittleWert<int?>(datensatz, "rqwe_shop"),
                rqwe_shop_gln = _ErmittleWert<string>(datensatz, "rqwe_shop_gln"),
                rqwe_supplier_gln = _ErmittleWert<string>(datensatz, "rqwe_supplier_gln"),
                rqwe_gtin = _ErmittleWert<string>(datensatz, "rqwe_gtin"),
                rqwe_articlenumber = _ErmittleWert<string>(datensatz, "rqwe_articlenumber"),
                rqwe_inputsize = _ErmittleWert<string>(datensatz, "rqwe_inputsize"),
                rqwe_user = _ErmittleWert<string>(datensatz, "rqwe_user"),
                rqwe_desadvnr = _ErmittleWert<string>(datensatz, "rqwe_desadvnr"),
                rqwe_ordernr = _ErmittleWert<string>(datensatz, "rqwe_ordernr"),
                rqwe_supplier_ordernr = _ErmittleWert<string>(datensatz, "rqwe_supplier_ordernr"),
                rqwe_sender_id = _ErmittleWert<string>(datensatz, "rqwe_sender_id"),
                rqwe_erfolgreich_gebucht = _ErmittleWert<bool>(datensatz, "rqwe_erfolgreich_gebucht"),
                rqwe_error = _ErmittleWert<string>(datensatz, "rqwe_error"),
                rqwe_editdat = _ErmittleWert<DateTime>(datensatz, "rqwe_editdat"),
                Status = ElementStatus.Unveraendert
            };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Rqwe element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@RqweMandant", element.rqwe_mandant),
                Abfragen.ErzeugeParameter("@RqweKeyRqwe", element.rqwe_key_rqwe),
                Abfragen.ErzeugeParameter("@RqweId", element.rqwe_id),
                Abfragen.ErzeugeParameter("@RqweAmount", element.rqwe_amount),
                Abfragen.ErzeugeParameter("@RqweDate", element.rqwe_date),
                Abfragen.ErzeugeParameter("@RqweShop", element.rqwe_shop),
                Abfragen.ErzeugeParameter("@RqweShopGln", element.rqwe_shop_gln),
                Abfragen.ErzeugeParameter("@RqweSupplierGln", element.rqwe_supplier_gln),
                Abfragen.ErzeugeParameter("@RqweGtin", element.rqwe_gtin),
                Abfragen.ErzeugeParameter("@RqweArticlenumber", element.rqwe_articlenumber),
                Abfragen.ErzeugeParameter("@RqweInputsize", element.rqwe_inputsize),
                Abfragen.ErzeugeParameter("@RqweUser", element.rqwe_user),
                Abfragen.ErzeugeParameter("@RqweDesadvnr", element.rqwe_desadvnr),
                Abfragen.ErzeugeParameter("@RqweOrdernr", element.rqwe_ordernr),
                Abfragen.ErzeugeParameter("@RqweSupplierOrdernr", element.rqwe_supplier_ordernr),
                Abfragen.ErzeugeParameter("@RqweSenderId", element.rqwe_sender_id),
                Abfragen.ErzeugeParameter("@RqweErfolgreichGebucht", element.rqwe_erfolgreich_gebucht),
                Abfragen.ErzeugeParameter("@RqweError", element.rqwe_error),
                Abfragen.ErzeugeParameter("@RqweEditdat", element.rqwe_editdat)
            };
        }

        /// <summary>
        /// Binds only the two key values that the delete text matches on.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Rqwe element)
        {
            return new IDataParameter[] { 
                Abfragen.ErzeugeParameter("@RqweMandant", element.rqwe_mandant),
                Abfragen.ErzeugeParameter("@RqweKeyRqwe", element.rqwe_key_rqwe)
            };
        }

        /// <summary>
        /// Replaces AktuelleFehlermeldungen with the result of a new RqwePruefung on every call, so
        /// messages from an earlier element do not carry over.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Rqwe element)
        {
            this.AktuelleFehlermeldungen = new RqwePruefung().Pruefe(element);
        }

        #endregion
    }
}
