/*
 * Maps rows of table dbo.rqte to GD.Rqte objects and back for the shared DatenMapper base. Two
 * overrides supply the SQL text. Every statement filters on the mandant, and the single-row
 * select, update and delete also match the row key rqte_key_rqte. ErzeugeDatenObjektAus turns a
 * read record into an object. The two parameter builders turn an object into the named parameters
 * that the statements reference. _PruefeSchluesselFelder and _SetzeAktuelleFehlermeldungenFuer add
 * a key check and a validation run through GD.RqtePruefung.
 */
using System;
using System.Data;

using GD = GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
  /// <summary>
  /// DatenMapper für Tabelle dbo.rqte (Artikel-Wareneingang)
  /// </summary>
  public class RqteMapper : DatenMapper<GD.Rqte>, IRqteMapper

  {
    #region Hilfe-Methoden
    /// <summary>
    /// Definiert zusätzliche oder alternative SQL-Statements für Select-Kurzliste, Insert
    /// </summary>
    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      // The short list reads only the mandant column for one mandant, so each returned row carries
      // the same value as the @Mandant filter.
      _SqlSelectKurzliste =
        @"SELECT rqte_mandant
            FROM dbo.rqte
           WHERE rqte_mandant = @Mandant";

      // This insert leaves out the row key and the edit date, so the database must supply both; it
      // replaces the generated insert further down, because the base class calls this method last.
      _SqlInsert =
        @"INSERT dbo.rqte (rqte_mandant, rqte_id, rqte_amount,
              rqte_date, rqte_shop, rqte_shop_gln, rqte_gtin,
              rqte_articlenumber, rqte_inputsize, rqte_user, rqte_fromshop,
              rqte_fromshop_gln, rqte_sender_id, rqte_erfolgreich_gebucht, rqte_error)
       VALUES (@RqteMandant, @RqteId, @RqteAmount,
              @RqteDate, @RqteShop, @RqteShopGln, @RqteGtin,
              @RqteArticlenumber, @RqteInputsize, @RqteUser, @RqteFromshop,
              @RqteFromshopGln, @RqteSenderId, @RqteErfolgreichGebucht, @RqteError)";

    }

    /// <summary>
    /// Definiert für generische SQL-Statements für Select-Einzeln, Liste, falls Defaults 
    /// nicht zutreffen
    /// </summary>
    protected override void _DefiniereGenerierteSqlStatements()
    {
      // Uses @Mandant rather than @RqteMandant, so the caller must supply this filter parameter;
      // it is not one of the parameters built from an element below.
      _SqlSelectAlle =
        @"SELECT * FROM dbo.rqte WHERE rqte_mandant = @Mandant";

      // Matches the compound key of mandant plus rqte_key_rqte, whose parameter names are the two
      // that _ErstelleParameterListeFuerLoeschung returns.
      _SqlSelectEinen =
        @"SELECT * FROM dbo.rqte WHERE rqte_mandant = @RqteMandant
          AND rqte_key_rqte = @RqteKeyRqte";

      // Removes at most the one row matching the compound key, so it touches no other rows of the
      // same mandant.
      _SqlDelete =
        @"DELETE FROM dbo.rqte WHERE rqte_mandant = @RqteMandant
          AND rqte_key_rqte = @RqteKeyRqte";

      // Sets every column except the two key columns, which only select the row. rqte_editdat is
      // written from the element, so the stored edit date is whatever the caller put there.
      _SqlUpdate =
        @" UPDATE dbo.rqte
   SET rqte_id = @RqteId,
       rqte_amount = @RqteAmount,
       rqte_date = @RqteDate,
       rqte_shop = @RqteShop,
       rqte_shop_gln = @RqteShopGln,
       rqte_gtin = @RqteGtin,
       rqte_articlenumber = @RqteArticlenumber,
       rqte_inputsize = @RqteInputsize,
       rqte_user = @RqteUser,
       rqte_fromshop = @RqteFromshop,
       rqte_fromshop_gln = @RqteFromshopGln,
       rqte_sender_id = @RqteSenderId,
       rqte_erfolgreich_gebucht = @RqteErfolgreichGebucht,
       rqte_error = @RqteError,
       rqte_editdat = @RqteEditdat
 WHERE rqte_mandant = @RqteMandant
   AND rqte_key_rqte = @RqteKeyRqte";

      // This full insert names the key and the edit date explicitly. It references all 17
      // parameters that _ErstelleParameterListeFuerSpeicherung builds.
      _SqlInsert =
        @"INSERT dbo.rqte (rqte_mandant, rqte_key_rqte, rqte_id, rqte_amount,
              rqte_date, rqte_shop, rqte_shop_gln, rqte_gtin,
              rqte_articlenumber, rqte_inputsize, rqte_user, rqte_fromshop,
              rqte_fromshop_gln, rqte_sender_id, rqte_erfolgreich_gebucht, rqte_error,
              rqte_editdat)
       VALUES (@RqteMandant, @RqteKeyRqte, @RqteId, @RqteAmount,
              @RqteDate, @RqteShop, @RqteShopGln, @RqteGtin,
              @RqteArticlenumber, @RqteInputsize, @RqteUser, @RqteFromshop,
              @RqteFromshopGln, @RqteSenderId, @RqteErfolgreichGebucht, @RqteError,
              @RqteEditdat)";

      // Deletes every row of one mandant with no key condition, and like the select-all it expects
      // a @Mandant parameter.
      _SqlDeleteFuerFilter =
        @"DELETE FROM dbo.rqte WHERE rqte_mandant = @Mandant";

    }

    /// <summary>
    /// Prüft, ob alle für Select-Einen, Update, Delete nötigen Schlüsselfelder im übergebenen 
    /// Datenobjekt gefüllt sind
    /// </summary>
    protected override void _PruefeSchluesselFelder(GD.Rqte element)
    {
      // rqte_mandant is compared as a number not above zero, so a mandant of 0 is rejected. The
      // row key itself is not checked, so an element whose rqte_key_rqte is 0 still passes.
      if (element.rqte_mandant <= 0) throw new ArgumentException();
    }

    #endregion Hilfe-Methoden


    #region Implementierung der abstrakten Methoden
    /// <summary>
    /// Erzeugt aus einem IDataRecord einen Rqte
    /// </summary>
    /// <param name="datensatz">der Datensatz</param>
    /// <returns>eine Instanz von Rqte mit den read-only Daten aus dbo.rqte</returns>
    public override GD.Rqte ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
      // Reads each column by name, so the record must contain all of them, as the SELECT *
      // statements do. Only id and shop may come back as null integers: rqte_id, rqte_shop and
      // rqte_fromshop are read as Int32?, while amount, date and editdat are read as non-nullable
      // types.
      return new GD.Rqte
      {
        rqte_mandant = _ErmittleWert<byte>(datensatz, "rqte_mandant"),
        rqte_key_rqte = _ErmittleWert<int>(datensatz, "rqte_key_rqte"),
        rqte_id = _ErmittleWert<Int32?>(datensatz, "rqte_id"),
        rqte_amount = _ErmittleWert<Int32>(datensatz, "rqte_amount"),
        rqte_date = _ErmittleWert<DateTime>(datensatz, "rqte_date"),
        rqte_shop = _ErmittleWert<Int32?>(datensatz, "rqte_shop"),
        rqte_shop_gln = _ErmittleWert<String>(datensatz, "rqte_shop_gln"),
        rqte_gtin = _ErmittleWert<String>(datensatz, "rqte_gtin"),
        rqte_articlenumber = _ErmittleWert<String>(datensatz, "rqte_articlenumber"),
        rqte_inputsize = _ErmittleWert<String>(datensatz, "rqte_inputsize"),
        rqte_user = _ErmittleWert<String>(datensatz, "rqte_user"),
        rqte_fromshop = _ErmittleWert<Int32?>(datensatz, "rqte_fromshop"),
        rqte_fromshop_gln = _ErmittleWert<String>(datensatz, "rqte_fromshop_gln"),
        rqte_sender_id = _ErmittleWert<String>(datensatz, "rqte_sender_id"),
        rqte_erfolgreich_gebucht = _ErmittleWert<Boolean>(datensatz, "rqte_erfolgreich_gebucht"),
        rqte_error = _ErmittleWert<String>(datensatz, "rqte_error"),
        rqte_editdat = _ErmittleWert<DateTime>(datensatz, "rqte_editdat"),

        Status = GD.ElementStatus.Fest
      };
    }

    protected override IDataParameter[]
      _ErstelleParameterListeFuerSpeicherung(GD.Rqte element)
    {
      return new IDataParameter[]
        {
          Abfragen.ErzeugeParameter("@RqteMandant", element.rqte_mandant),
          Abfragen.ErzeugeParameter("@RqteKeyRqte", element.rqte_key_rqte),
          Abfragen.ErzeugeParameter("@RqteId", element.rqte_id),
          Abfragen.ErzeugeParameter("@RqteAmount", element.rqte_amount),
          Abfragen.ErzeugeParameter("@RqteDate", element.rqte_date),
          Abfragen.ErzeugeParameter("@RqteShop", element.rqte_shop),
          Abfragen.ErzeugeParameter("@RqteShopGln", element.rqte_shop_gln),
          Abfragen.ErzeugeParameter("@RqteGtin", element.rqte_gtin),
          Abfragen.ErzeugeParameter("@RqteArticlenumber", element.rqte_articlenumber),
          Abfragen.ErzeugeParameter("@RqteInputsize", element.rqte_inputsize),
          Abfragen.ErzeugeParameter("@RqteUser", element.rqte_user),
          Abfragen.ErzeugeParameter("@RqteFromshop", element.rqte_fromshop),
          Abfragen.ErzeugeParameter("@RqteFromshopGln", element.rqte_fromshop_gln),
          Abfragen.ErzeugeParameter("@RqteSenderId", element.rqte_sender_id),
          Abfragen.ErzeugeParameter("@RqteErfolgreichGebucht", element.rqte_erfolgreich_gebucht),
          Abfragen.ErzeugeParameter("@RqteError", element.rqte_error),
          Abfragen.ErzeugeParameter("@RqteEditdat", element.rqte_editdat)
        };
    }

    /// <summary>
    /// Returns only the mandant and row key, the two values that the delete and single-row select
    /// statements need.
    /// </summary>
    protected override IDataParameter[]
      _ErstelleParameterListeFuerLoeschung(GD.Rqte element)
    {
      return new IDataParameter[]
        {
          Abfragen.ErzeugeParameter("@RqteMandant", element.rqte_mandant),
          Abfragen.ErzeugeParameter("@RqteKeyRqte", element.rqte_key_rqte),
        };
    }

    /// <summary>
    /// Each call runs a new RqtePruefung on the element and replaces AktuelleFehlermeldungen as a
    /// whole, so messages from an earlier element are not kept.
    /// </summary>
    protected override void _SetzeAktuelleFehlermeldungenFuer(GD.Rqte element)
    {
      AktuelleFehlermeldungen = new GD.RqtePruefung().Pruefe(element);
    }
    #endregion Implementierung der abstrakten Methoden
  }
}
