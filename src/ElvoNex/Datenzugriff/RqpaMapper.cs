/*
 * Maps rows of table dbo.rqpa to Rqpa objects and back for the DatenMapper base. An rqpa record
 * carries an amount, a shop, a customer number and a type-of-change text. Every statement is
 * limited to one rqpa_mandant value, and the single-row statements also filter on rqpa_key_rqpa.
 * ErzeugeDatenObjektAus builds unchanged objects from records. The parameter-list methods bind
 * object values to the @Rqpa… names, and RqpaPruefung supplies the validation messages.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Only overrides are declared here; the SQL fields, AktuelleFehlermeldungen and _ErmittleWert
    /// come from the base.
    /// </summary>
    public class RqpaMapper : DatenMapper<Rqpa>, IRqpaMapper
    {
        /// <summary>
        /// Sets the short-list query and an insert, but no _SqlDeleteFuerFilter. Unlike the other
        /// insert, this one omits only rqpa_key_rqpa and still writes rqpa_editdat. Both overrides
        /// assign _SqlInsert, and whichever runs later decides which text stays.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Returns one identical client value per row of that client. It uses @Mandant, which
            // neither parameter list below supplies.
            _SqlSelectKurzliste =
                "SELECT rqpa_mandant FROM dbo.rqpa WHERE rqpa_mandant = @Mandant";

            // Names twelve parameters. The save list also carries @RqpaKeyRqpa, which this text
            // does not use.
            _SqlInsert =
            "INSERT dbo.rqpa (rqpa_mandant, rqpa_id, rqpa_amount,"
            +
            "   rqpa_date, rqpa_shop, rqpa_customerno, rqpa_typeofchange,"
            +
            "   rqpa_user, rqpa_sender_id, rqpa_erfolgreich_gebucht, rqpa_error,"
            +
            "   rqpa_editdat) VALUES (@RqpaMandant, @RqpaId, @RqpaAmount,"
            +
            "   @RqpaDate, @RqpaShop, @RqpaCustomerno, @RqpaTypeofchange,"
            +
            "   @RqpaUser, @RqpaSenderId, @RqpaErfolgreichGebucht, @RqpaError,"
            +
            "   @RqpaEditdat)";
        }

        /// <summary>
        /// Sets the full statement set keyed by client and rqpa_key_rqpa. Its insert writes the key
        /// from the object.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle =
                "SELECT * FROM dbo.rqpa WHERE rqpa_mandant = @Mandant";

            _SqlSelectEinen =
            "SELECT * FROM dbo.rqpa WHERE rqpa_mandant = @RqpaMandant"
            +
            "   AND rqpa_key_rqpa = @RqpaKeyRqpa";

            _SqlDelete =
                "DELETE FROM dbo.rqpa WHERE rqpa_mandant = @RqpaMandant"
            +
            "   AND rqpa_key_rqpa = @RqpaKeyRqpa";

            // Writes every column except client and rqpa_key_rqpa, which only locate the row.
            // rqpa_editdat is taken from the object. Example: client 1 and key 5 change only the
            // row where rqpa_mandant = 1 and rqpa_key_rqpa = 5.
            _SqlUpdate =
            " UPDATE dbo.rqpa"
            +
            "    SET rqpa_id = @RqpaId,"
            +
            "        rqpa_amount = @RqpaAmount,"
            +
            "        rqpa_date = @RqpaDate,"
            +
            "        rqpa_shop = @RqpaShop,"
            +
            "        rqpa_customerno = @RqpaCustomerno,"
            +
            "        rqpa_typeofchange = @RqpaTypeofchange,"
            +
            "        rqpa_user = @RqpaUser,"
            +
            "        rqpa_sender_id = @RqpaSenderId,"
            +
            "        rqpa_erfolgreich_gebucht = @RqpaErfolgreichGebucht,"
            +
            "        rqpa_error = @RqpaError,"
            +
            "        rqpa_editdat = @RqpaEditdat"
            +
            " WHERE rqpa_mandant = @RqpaMandant"
            +
            "   AND rqpa_key_rqpa = @RqpaKeyRqpa";

            // Names thirteen parameters, one for each entry of the save list.
            _SqlInsert =
            "INSERT dbo.rqpa (rqpa_mandant, rqpa_key_rqpa, rqpa_id, rqpa_amount,"
            +
            "   rqpa_date, rqpa_shop, rqpa_customerno, rqpa_typeofchange,"
            +
            "   rqpa_user, rqpa_sender_id, rqpa_erfolgreich_gebucht, rqpa_error,"
            +
            "   rqpa_editdat) VALUES (@RqpaMandant, @RqpaKeyRqpa, @RqpaId, @RqpaAmount,"
            +
            "   @RqpaDate, @RqpaShop, @RqpaCustomerno, @RqpaTypeofchange,"
            +
            "   @RqpaUser, @RqpaSenderId, @RqpaErfolgreichGebucht, @RqpaError,"
            +
            "   @RqpaEditdat)";

            // Removes every row of the client given in @Mandant.
            _SqlDeleteFuerFilter =
                "DELETE FROM dbo.rqpa WHERE rqpa_mandant = @Mandant";
        }

        /// <summary>
        /// Checks the client value only. A value of 0 or less raises an ArgumentException without a
        /// message, and rqpa_key_rqpa is not checked.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Rqpa element)
        {
            if (element.rqpa_mandant <= 0)
            {
                throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// Reads each column by name. rqpa_id, rqpa_shop and rqpa_customerno are read as int? and
        /// rqpa_date as DateTime?, while amount, the booking flag and rqpa_editdat are read as
        /// plain types. Status is set to Unveraendert so the object counts as unchanged.
        /// </summary>
        public override Rqpa ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Rqpa() 
            {
                rqpa_mandant = _ErmittleWert<byte>(datensatz, "rqpa_mandant"),
                rqpa_key_rqpa = _ErmittleWert<int>(datensatz, "rqpa_key_rqpa"),
                rqpa_id = _ErmittleWert<int?>(datensatz, "rqpa_id"),
                rqpa_amount = _ErmittleWert<int>(datensatz, "rqpa_amount"),
                rqpa_date = _ErmittleWert<DateTime?>(datensatz, "rqpa_date"),
                rqpa_shop = _ErmittleWert<int?>(datensatz, "rqpa_shop"),
                rqpa_customerno = _ErmittleWert<int?>(datensatz, "rqpa_customerno"),
                rqpa_typeofchange = _ErmittleWert<string>(datensatz, "rqpa_typeofchange"),
                rqpa_user = _ErmittleWert<string>(datensatz, "rqpa_user"),
                rqpa_sender_id = _ErmittleWert<string>(datensatz, "rqpa_sender_id"),
                rqpa_erfolgreich_gebucht = _ErmittleWert<bool>(datensatz, "rqpa_erfolgreich_gebucht"),
                rqpa_error = _ErmittleWert<string>(datensatz, "rqpa_error"),
                rqpa_editdat = _ErmittleWert<DateTime>(datensatz, "rqpa_editdat"),
                Status = ElementStatus.Unveraendert
            };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(
            Rqpa element)
        {
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter(
                    "@RqpaMandant", element.rqpa_mandant),
                Abfragen.ErzeugeParameter(
                    "@RqpaKeyRqpa", element.rqpa_key_rqpa),
                Abfragen.ErzeugeParameter(
                    "@RqpaId", element.rqpa_id),
                Abfragen.ErzeugeParameter(
                    "@RqpaAmount", element.rqpa_amount),
                Abfragen.ErzeugeParameter(
                    "@RqpaDate", element.rqpa_date),
                Abfragen.ErzeugeParameter(
                    "@RqpaShop", element.rqpa_shop),
                Abfragen.ErzeugeParameter(
                    "@RqpaCustomerno", element.rqpa_customerno),
                Abfragen.ErzeugeParameter(
                    "@RqpaTypeofchange", element.rqpa_typeofchange),
                Abfragen.ErzeugeParameter(
                    "@RqpaUser", element.rqpa_user),
                Abfragen.ErzeugeParameter(
                    "@RqpaSenderId", element.rqpa_sender_id),
                Abfragen.ErzeugeParameter(
                    "@RqpaErfolgreichGebucht", element.rqpa_erfolgreich_gebucht),
                Abfragen.ErzeugeParameter(
                    "@RqpaError", element.rqpa_error),
                Abfragen.ErzeugeParameter(
                    "@RqpaEditdat", element.rqpa_editdat)};
        }

        /// <summary>
        /// Holds only the two values in the WHERE clause of _SqlDelete.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(
            Rqpa element)
        {
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter(
                    "@RqpaMandant", element.rqpa_mandant),
                Abfragen.ErzeugeParameter(
                    "@RqpaKeyRqpa", element.rqpa_key_rqpa)};
        }

        /// <summary>
        /// Replaces AktuelleFehlermeldungen with the result of a new RqpaPruefung run on this
        /// element.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Rqpa element)
        {
            AktuelleFehlermeldungen =
                new RqpaPruefung().Pruefe(element);
        }
    }
}
