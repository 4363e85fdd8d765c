/*
 * Maps rows of table dbo.rqvk to GD.Rqvk objects and back through the DatenMapper base. The two
 * SQL definition methods key list and bulk-delete statements on the mandant, and single-row
 * statements on the mandant plus rqvk_key_rqvk. ErzeugeDatenObjektAus fills an object from a
 * record. The parameter builders do the reverse for saving and deleting. Besides the fields shared
 * with the other mapped tables, rows here carry group, branch and position keys, two decimal
 * amounts and a currency string, and rqvk_date may be null.
 */
using System;
using System.Data;

using GD = GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
  /// <summary>
  /// DatenMapper für Tabelle dbo.rqvk
  /// </summary>
  public class RqvkMapper : DatenMapper<GD.Rqvk>, IRqvkMapper

  {
    #region Hilfe-Methoden
    /// <summary>
    /// Definiert zusätzliche oder alternative SQL-Statements für Select-Kurzliste, Insert
    /// </summary>
    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      // Yields just the mandant column for rows of one mandant, so every returned value equals the
      // @Mandant filter.
      _SqlSelectKurzliste =
        @"SELECT rqvk_mandant
            FROM dbo.rqvk
           WHERE rqvk_mandant = @Mandant";

      // This insert leaves out the row key and the edit date; it replaces the generated insert
      // further down, because the base class calls this method last.
      _SqlInsert =
        @"INSERT dbo.rqvk (rqvk_mandant, rqvk_id, rqvk_amount,
              rqvk_date, rqvk_shop, rqvk_shop_gln, rqvk_gtin,
              rqvk_articlenumber, rqvk_inputsize, rqvk_user, rqvk_key_agru,
              rqvk_key_aaus, rqvk_key_fili, rqvk_pos_ref, rqvk_vkakt,
              rqvk_vkist, rqvk_waehrung, rqvk_sender_id, rqvk_erfolgreich_gebucht,
              rqvk_error)
       VALUES (@RqvkMandant, @RqvkId, @RqvkAmount,
              @RqvkDate, @RqvkShop, @RqvkShopGln, @RqvkGtin,
              @RqvkArticlenumber, @RqvkInputsize, @RqvkUser, @RqvkKeyAgru,
              @RqvkKeyAaus, @RqvkKeyFili, @RqvkPosRef, @RqvkVkakt,
              @RqvkVkist, @RqvkWaehrung, @RqvkSenderId, @RqvkErfolgreichGebucht,
              @RqvkError)";

    }

    /// <summary>
    /// Definiert für generische SQL-Statements für Select-Einzeln, Liste, falls Defaults 
    /// nicht zutreffen
    /// </summary>
    protected override void _DefiniereGenerierteSqlStatements()
    {
      // Expects a caller-supplied @Mandant parameter, which the element parameter arrays do not
      // contain.
      _SqlSelectAlle =
        @"SELECT * FROM dbo.rqvk WHERE rqvk_mandant = @Mandant";

      // Locates one row by mandant and rqvk_key_rqvk, the pair returned by
      // _ErstelleParameterListeFuerLoeschung.
      _SqlSelectEinen =
        @"SELECT * FROM dbo.rqvk WHERE rqvk_mandant = @RqvkMandant
          AND rqvk_key_rqvk = @RqvkKeyRqvk";

      // Limited to the row matching both key parts, so no other row of the mandant is removed.
      _SqlDelete =
        @"DELETE FROM dbo.rqvk WHERE rqvk_mandant = @RqvkMandant
          AND rqvk_key_rqvk = @RqvkKeyRqvk";

      // Writes all 20 non-key columns, including the group, branch and position keys and both
      // decimal amounts. The WHERE clause uses the key columns, which this statement never
      // changes.
      _SqlUpdate =
        @" UPDATE dbo.rqvk
   SET rqvk_id = @RqvkId,
       rqvk_amount = @RqvkAmount,
       rqvk_date = @RqvkDate,
       rqvk_shop = @RqvkShop,
       rqvk_shop_gln = @RqvkShopGln,
       rqvk_gtin = @RqvkGtin,
       rqvk_articlenumber = @RqvkArticlenumber,
       rqvk_inputsize = @RqvkInputsize,
       rqvk_user = @RqvkUser,
       rqvk_key_agru = @RqvkKeyAgru,
       rqvk_key_aaus = @RqvkKeyAaus,
       rqvk_key_fili = @RqvkKeyFili,
       rqvk_pos_ref = @RqvkPosRef,
       rqvk_vkakt = @RqvkVkakt,
       rqvk_vkist = @RqvkVkist,
       rqvk_waehrung = @RqvkWaehrung,
       rqvk_sender_id = @RqvkSenderId,
       rqvk_erfolgreich_gebucht = @RqvkErfolgreichGebucht,
       rqvk_error = @RqvkError,
       rqvk_editdat = @RqvkEditdat
 WHERE rqvk_mandant = @RqvkMandant
   AND rqvk_key_rqvk = @RqvkKeyRqvk";

      // The full insert lists all 22 columns, including key and edit date, and so consumes every
      // parameter built in _ErstelleParameterListeFuerSpeicherung.
      _SqlInsert =
        @"INSERT dbo.rqvk (rqvk_mandant, rqvk_key_rqvk, rqvk_id, rqvk_amount,
              rqvk_date, rqvk_shop, rqvk_shop_gln, rqvk_gtin,
              rqvk_articlenumber, rqvk_inputsize, rqvk_user, rqvk_key_agru,
              rqvk_key_aaus, rqvk_key_fili, rqvk_pos_ref, rqvk_vkakt,
              rqvk_vkist, rqvk_waehrung, rqvk_sender_id, rqvk_erfolgreich_gebucht,
              rqvk_error, rqvk_editdat)
       VALUES (@RqvkMandant, @RqvkKeyRqvk, @RqvkId, @RqvkAmount,
              @RqvkDate, @RqvkShop, @RqvkShopGln, @RqvkGtin,
              @RqvkArticlenumber, @RqvkInputsize, @RqvkUser, @RqvkKeyAgru,
              @RqvkKeyAaus, @RqvkKeyFili, @RqvkPosRef, @RqvkVkakt,
              @RqvkVkist, @RqvkWaehrung, @RqvkSenderId, @RqvkErfolgreichGebucht,
              @RqvkError, @RqvkEditdat)";

      // Deletes all rows of the mandant at once, with no row key involved.
      _SqlDeleteFuerFilter =
        @"DELETE FROM dbo.rqvk WHERE rqvk_mandant = @Mandant";

    }

    /// <summary>
    /// Prüft, ob alle für Select-Einen, Update, Delete nötigen Schlüsselfelder im übergebenen 
    /// Datenobjekt gefüllt sind
    /// </summary>
    protected override void _PruefeSchluesselFelder(GD.Rqvk element)
    {
      // Rejects a mandant of 0 with an ArgumentException that carries no message. rqvk_key_rqvk is
      // not checked, so a zero key passes.
      if (element.rqvk_mandant <= 0) throw new ArgumentException();
    }

    #endregion Hilfe-Methoden


    #region Implementierung der abstrakten Methoden
    /// <summary>
    /// Erzeugt aus einem IDataRecord einen Rqvk
    /// </summary>
    /// <param name="datensatz">der Datensatz</param>
    /// <returns>eine Instanz von Rqvk mit den read-only Daten aus dbo.rqvk</returns>
    public override GD.Rqvk ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
      // Unlike the other two tables, rqvk_date is read as DateTime?, so a row without a date can
      // be represented. rqvk_key_aaus and rqvk_pos_ref are read as byte and the two prices as
      // Decimal, so the column types must convert to these.
      return new GD.Rqvk
      {
        rqvk_mandant = _ErmittleWert<byte>(datensatz, "rqvk_mandant"),
        rqvk_key_rqvk = _ErmittleWert<int>(datensatz, "rqvk_key_rqvk"),
        rqvk_id = _ErmittleWert<Int32?>(datensatz, "rqvk_id"),
        rqvk_amount = _ErmittleWert<Int32>(datensatz, "rqvk_amount"),
        rqvk_date = _ErmittleWert<DateTime?>(datensatz, "rqvk_date"),
        rqvk_shop = _ErmittleWert<Int32?>(datensatz, "rqvk_shop"),
        rqvk_shop_gln = _ErmittleWert<String>(datensatz, "rqvk_shop_gln"),
        rqvk_gtin = _ErmittleWert<String>(datensatz, "rqvk_gtin"),
        rqvk_articlenumber = _ErmittleWert<String>(datensatz, "rqvk_articlenumber"),
        rqvk_inputsize = _ErmittleWert<String>(datensatz, "rqvk_inputsize"),
        rqvk_user = _ErmittleWert<String>(datensatz, "rqvk_user"),
        rqvk_key_agru = _ErmittleWert<Int32>(datensatz, "rqvk_key_agru"),
        rqvk_key_aaus = _ErmittleWert<byte>(datensatz, "rqvk_key_aaus"),
        rqvk_key_fili = _ErmittleWert<Int32>(datensatz, "rqvk_key_fili"),
        rqvk_pos_ref = _ErmittleWert<byte>(datensatz, "rqvk_pos_ref"),
        rqvk_vkakt = _ErmittleWert<Decimal>(datensatz, "rqvk_vkakt"),
        rqvk_vkist = _ErmittleWert<Decimal>(datensatz, "rqvk_vkist"),
        rqvk_waehrung = _ErmittleWert<String>(datensatz, "rqvk_waehrung"),
        rqvk_sender_id = _ErmittleWert<String>(datensatz, "rqvk_sender_id"),
        rqvk_erfolgreich_gebucht = _ErmittleWert<Boolean>(datensatz, "rqvk_erfolgreich_gebucht"),
        rqvk_error = _ErmittleWert<String>(datensatz, "rqvk_error"),
        rqvk_editdat = _ErmittleWert<DateTime>(datensatz, "rqvk_editdat"),

        Status = GD.ElementStatus.Fest
      };
    }

    protected override IDataParameter[]
      _ErstelleParameterListeFuerSpeicherung(GD.Rqvk element)
    {
      return new IDataParameter[]
        {
          Abfragen.ErzeugeParameter("@RqvkMandant", element.rqvk_mandant),
          Abfragen.ErzeugeParameter("@RqvkKeyRqvk", element.rqvk_key_rqvk),
          Abfragen.ErzeugeParameter("@RqvkId", element.rqvk_id),
          Abfragen.ErzeugeParameter("@RqvkAmount", element.rqvk_amount),
          Abfragen.ErzeugeParameter("@RqvkDate", element.rqvk_date),
          Abfragen.ErzeugeParameter("@RqvkShop", element.rqvk_shop),
          Abfragen.ErzeugeParameter("@RqvkShopGln", element.rqvk_shop_gln),
          Abfragen.ErzeugeParameter("@RqvkGtin", element.rqvk_gtin),
          Abfragen.ErzeugeParameter("@RqvkArticlenumber", element.rqvk_articlenumber),
          Abfragen.ErzeugeParameter("@RqvkInputsize", element.rqvk_inputsize),
          Abfragen.ErzeugeParameter("@RqvkUser", element.rqvk_user),
          Abfragen.ErzeugeParameter("@RqvkKeyAgru", element.rqvk_key_agru),
          Abfragen.ErzeugeParameter("@RqvkKeyAaus", element.rqvk_key_aaus),
          Abfragen.ErzeugeParameter("@RqvkKeyFili", element.rqvk_key_fili),
          Abfragen.ErzeugeParameter("@RqvkPosRef", element.rqvk_pos_ref),
          Abfragen.ErzeugeParameter("@RqvkVkakt", element.rqvk_vkakt),
          Abfragen.ErzeugeParameter("@RqvkVkist", element.rqvk_vkist),
          Abfragen.ErzeugeParameter("@RqvkWaehrung", element.rqvk_waehrung),
          Abfragen.ErzeugeParameter("@RqvkSenderId", element.rqvk_sender_id),
          Abfragen.ErzeugeParameter("@RqvkErfolgreichGebucht", element.rqvk_erfolgreich_gebucht),
          Abfragen.ErzeugeParameter("@RqvkError", element.rqvk_error),
          Abfragen.ErzeugeParameter("@RqvkEditdat", element.rqvk_editdat)
        };
    }

    /// <summary>
    /// Just the two key parts are needed for a delete or a single-row lookup.
    /// </summary>
    protected override IDataParameter[]
      _ErstelleParameterListeFuerLoeschung(GD.Rqvk element)
    {
      return new IDataParameter[]
        {
          Abfragen.ErzeugeParameter("@RqvkMandant", element.rqvk_mandant),
          Abfragen.ErzeugeParameter("@RqvkKeyRqvk", element.rqvk_key_rqvk),
        };
    }

    /// <summary>
    /// Replaces AktuelleFehlermeldungen with the result of a new RqvkPruefung for this element, so
    /// earlier messages are dropped.
    /// </summary>
    protected override void _SetzeAktuelleFehlermeldungenFuer(GD.Rqvk element)
    {
      AktuelleFehlermeldungen = new GD.RqvkPruefung().Pruefe(element);
    }
    #endregion Implementierung der abstrakten Methoden
  }
}
