/*
 * Maps rows of table dbo.rqts to GD.Rqts objects and back for the DatenMapper base class. The SQL
 * for select, update, insert and delete is set as strings keyed on the mandant, with the
 * single-row statements also keyed on rqts_key_rqts. ErzeugeDatenObjektAus reads one record into
 * an object. The parameter builders supply the named values those statements expect. A key check
 * and a validation call through GD.RqtsPruefung complete the hooks the base class uses.
 */
using System;
using System.Data;

using GD = GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
  /// <summary>
  /// DatenMapper für Tabelle dbo.rqts (Artikel-Warenausgang)
  /// </summary>
  public class RqtsMapper : DatenMapper<GD.Rqts>, IRqtsMapper

  {
    #region Hilfe-Methoden
    /// <summary>
    /// Definiert zusätzliche oder alternative SQL-Statements für Select-Kurzliste, Insert
    /// </summary>
    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      // Returns only the mandant column, filtered by that same mandant, so each row of the short
      // list repeats the @Mandant value.
      _SqlSelectKurzliste =
        @"SELECT rqts_mandant
            FROM dbo.rqts
           WHERE rqts_mandant = @Mandant";

      // This insert leaves out the row key and the edit date, so the database must supply both;
      // it replaces the generated insert further down, because the base class calls this method last.
      _SqlInsert =
        @"INSERT dbo.rqts (rqts_mandant, rqts_id, rqts_amount,
              rqts_date, rqts_shop, rqts_shop_gln, rqts_supplier_gln,
              rqts_gtin, rqts_articlenumber, rqts_inputsize, rqts_user,
              rqts_booking, rqts_from_shop, rqts_from_shop_gln, rqts_sender_id,
              rqts_erfolgreich_gebucht, rqts_error)
       VALUES (@RqtsMandant, @RqtsId, @RqtsAmount,
              @RqtsDate, @RqtsShop, @RqtsShopGln, @RqtsSupplierGln,
              @RqtsGtin, @RqtsArticlenumber, @RqtsInputsize, @RqtsUser,
              @RqtsBooking, @RqtsFromShop, @RqtsFromShopGln, @RqtsSenderId,
              @RqtsErfolgreichGebucht, @RqtsError)";

    }

    /// <summary>
    /// Definiert für generische SQL-Statements für Select-Einzeln, Liste, falls Defaults 
    /// nicht zutreffen
    /// </summary>
    protected override void _DefiniereGenerierteSqlStatements()
    {
      // The filter parameter is @Mandant, not @RqtsMandant, so it has to come from the caller and
      // is not part of the element parameter arrays below.
      _SqlSelectAlle =
        @"SELECT * FROM dbo.rqts WHERE rqts_mandant = @Mandant";

      // Finds one row by mandant plus rqts_key_rqts, the same two parameters that
      // _ErstelleParameterListeFuerLoeschung produces.
      _SqlSelectEinen =
        @"SELECT * FROM dbo.rqts WHERE rqts_mandant = @RqtsMandant
          AND rqts_key_rqts = @RqtsKeyRqts";

      // Deletes only the row matching both key parts; other rows of the mandant stay.
      _SqlDelete =
        @"DELETE FROM dbo.rqts WHERE rqts_mandant = @RqtsMandant
          AND rqts_key_rqts = @RqtsKeyRqts";

      // Updates all non-key columns, including rqts_supplier_gln and rqts_booking, which dbo.rqte
      // does not have. The edit date is taken from the element rather than set by the statement.
      _SqlUpdate =
        @" UPDATE dbo.rqts
   SET rqts_id = @RqtsId,
       rqts_amount = @RqtsAmount,
       rqts_date = @RqtsDate,
       rqts_shop = @RqtsShop,
       rqts_shop_gln = @RqtsShopGln,
       rqts_supplier_gln = @RqtsSupplierGln,
       rqts_gtin = @RqtsGtin,
       rqts_articlenumber = @RqtsArticlenumber,
       rqts_inputsize = @RqtsInputsize,
       rqts_user = @RqtsUser,
       rqts_booking = @RqtsBooking,
       rqts_from_shop = @RqtsFromShop,
       rqts_from_shop_gln = @RqtsFromShopGln,
       rqts_sender_id = @RqtsSenderId,
       rqts_erfolgreich_gebucht = @RqtsErfolgreichGebucht,
       rqts_error = @RqtsError,
       rqts_editdat = @RqtsEditdat
 WHERE rqts_mandant = @RqtsMandant
   AND rqts_key_rqts = @RqtsKeyRqts";

      // This full insert writes the row key and edit date from the element. It uses all 19
      // parameters built in _ErstelleParameterListeFuerSpeicherung, in the same column order.
      _SqlInsert =
        @"INSERT dbo.rqts (rqts_mandant, rqts_key_rqts, rqts_id, rqts_amount,
              rqts_date, rqts_shop, rqts_shop_gln, rqts_supplier_gln,
              rqts_gtin, rqts_articlenumber, rqts_inputsize, rqts_user,
              rqts_booking, rqts_from_shop, rqts_from_shop_gln, rqts_sender_id,
              rqts_erfolgreich_gebucht, rqts_error, rqts_editdat)
       VALUES (@RqtsMandant, @RqtsKeyRqts, @RqtsId, @RqtsAmount,
              @RqtsDate, @RqtsShop, @RqtsShopGln, @RqtsSupplierGln,
              @RqtsGtin, @RqtsArticlenumber, @RqtsInputsize, @RqtsUser,
              @RqtsBooking, @RqtsFromShop, @RqtsFromShopGln, @RqtsSenderId,
              @RqtsErfolgreichGebucht, @RqtsError, @RqtsEditdat)";

      // Removes every row of the given mandant; there is no key condition, and the parameter is
      // again @Mandant.
      _SqlDeleteFuerFilter =
        @"DELETE FROM dbo.rqts WHERE rqts_mandant = @Mandant";

    }

    /// <summary>
    /// Prüft, ob alle für Select-Einen, Update, Delete nötigen Schlüsselfelder im übergebenen 
    /// Datenobjekt gefüllt sind
    /// </summary>
    protected override void _PruefeSchluesselFelder(GD.Rqts element)
    {
      // Only the mandant is validated here: a value of 0 throws an ArgumentException without a
      // message. A zero rqts_key_rqts is not caught.
      if (element.rqts_mandant <= 0) throw new ArgumentException();
    }

    #endregion Hilfe-Methoden


    #region Implementierung der abstrakten Methoden
    /// <summary>
    /// Erzeugt aus einem IDataRecord einen Rqts
    /// </summary>
    /// <param name="datensatz">der Datensatz</param>
    /// <returns>eine Instanz von Rqts mit den read-only Daten aus dbo.rqts</returns>
    public override GD.Rqts ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
      // Every column is looked up by name, so the record needs the full column set that SELECT *
      // provides. rqts_id, rqts_shop, rqts_booking and rqts_from_shop are read as Int32?, and
      // amount, date, the success flag and editdat are read as non-nullable values.
      return new GD.Rqts
      {
        rqts_mandant = _ErmittleWert<byte>(datensatz, "rqts_mandant"),
        rqts_key_rqts = _ErmittleWert<int>(datensatz, "rqts_key_rqts"),
        rqts_id = _ErmittleWert<Int32?>(datensatz, "rqts_id"),
        rqts_amount = _ErmittleWert<Int32>(datensatz, "rqts_amount"),
        rqts_date = _ErmittleWert<DateTime>(datensatz, "rqts_date"),
        rqts_shop = _ErmittleWert<Int32?>(datensatz, "rqts_shop"),
        rqts_shop_gln = _ErmittleWert<String>(datensatz, "rqts_shop_gln"),
        rqts_supplier_gln = _ErmittleWert<String>(datensatz, "rqts_supplier_gln"),
        rqts_gtin = _ErmittleWert<String>(datensatz, "rqts_gtin"),
        rqts_articlenumber = _ErmittleWert<String>(datensatz, "rqts_articlenumber"),
        rqts_inputsize = _ErmittleWert<String>(datensatz, "rqts_inputsize"),
        rqts_user = _ErmittleWert<String>(datensatz, "rqts_user"),
        rqts_booking = _ErmittleWert<Int32?>(datensatz, "rqts_booking"),
        rqts_from_shop = _ErmittleWert<Int32?>(datensatz, "rqts_from_shop"),
        rqts_from_shop_gln = _ErmittleWert<String>(datensatz, "rqts_from_shop_gln"),
        rqts_sender_id = _ErmittleWert<String>(datensatz, "rqts_sender_id"),
        rqts_erfolgreich_gebucht = _ErmittleWert<Boolean>(datensatz, "rqts_erfolgreich_gebucht"),
        rqts_error = _ErmittleWert<String>(datensatz, "rqts_error"),
        rqts_editdat = _ErmittleWert<DateTime>(datensatz, "rqts_editdat"),

        Status = GD.ElementStatus.Fest
      };
    }

    protected override IDataParameter[]
      _ErstelleParameterListeFuerSpeicherung(GD.Rqts element)
    {
      return new IDataParameter[]
        {
          Abfragen.ErzeugeParameter("@RqtsMandant", element.rqts_mandant),
          Abfragen.ErzeugeParameter("@RqtsKeyRqts", element.rqts_key_rqts),
          Abfragen.ErzeugeParameter("@RqtsId", element.rqts_id),
          Abfragen.ErzeugeParameter("@RqtsAmount", element.rqts_amount),
          Abfragen.ErzeugeParameter("@RqtsDate", element.rqts_date),
          Abfragen.ErzeugeParameter("@RqtsShop", element.rqts_shop),
          Abfragen.ErzeugeParameter("@RqtsShopGln", element.rqts_shop_gln),
          Abfragen.ErzeugeParameter("@RqtsSupplierGln", element.rqts_supplier_gln),
          Abfragen.ErzeugeParameter("@RqtsGtin", element.rqts_gtin),
          Abfragen.ErzeugeParameter("@RqtsArticlenumber", element.rqts_articlenumber),
          Abfragen.ErzeugeParameter("@RqtsInputsize", element.rqts_inputsize),
          Abfragen.ErzeugeParameter("@RqtsUser", element.rqts_user),
          Abfragen.ErzeugeParameter("@RqtsBooking", element.rqts_booking),
          Abfragen.ErzeugeParameter("@RqtsFromShop", element.rqts_from_shop),
          Abfragen.ErzeugeParameter("@RqtsFromShopGln", element.rqts_from_shop_gln),
          Abfragen.ErzeugeParameter("@RqtsSenderId", element.rqts_sender_id),
          Abfragen.ErzeugeParameter("@RqtsErfolgreichGebucht", element.rqts_erfolgreich_gebucht),
          Abfragen.ErzeugeParameter("@RqtsError", element.rqts_error),
          Abfragen.ErzeugeParameter("@RqtsEditdat", element.rqts_editdat)
        };
    }

    /// <summary>
    /// Only the compound key is needed for the delete and single-row select, so just mandant and
    /// row key are built.
    /// </summary>
    protected override IDataParameter[]
      _ErstelleParameterListeFuerLoeschung(GD.Rqts element)
    {
      return new IDataParameter[]
        {
          Abfragen.ErzeugeParameter("@RqtsMandant", element.rqts_mandant),
          Abfragen.ErzeugeParameter("@RqtsKeyRqts", element.rqts_key_rqts),
        };
    }

    /// <summary>
    /// A fresh RqtsPruefung checks the element on every call, and its result overwrites
    /// AktuelleFehlermeldungen instead of adding to it.
    /// </summary>
    protected override void _SetzeAktuelleFehlermeldungenFuer(GD.Rqts element)
    {
      AktuelleFehlermeldungen = new GD.RqtsPruefung().Pruefe(element);
    }
    #endregion Implementierung der abstrakten Methoden
  }
}
