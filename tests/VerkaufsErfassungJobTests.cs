/*
 * Tests the sales entry service for client 36: settings stored per user, article data with stock
 * by size, and lists of sales that are booked only if every sale passes the stock check. The
 * constructor rebuilds a supplier, two articles sharing size grid 36 with sizes S and M, and stock
 * for article 3601 in branches 1 and 2. Bookings are checked through the journal rows of
 * ipos_buch_verkauf.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J19 through the start: VerkaufsErfassungImplementation as the host opens it, called by a
	/// WCF client built from IVerkaufsErfassungService, against the SQL Server stand-in (client 36).
	/// </summary>
	public class VerkaufsErfassungJobTests
	{
		private const byte _Mandant = 36;
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = _Mandant, UserId = "verkauf36", Editor = 36 };

		public VerkaufsErfassungJobTests()
		{
			Datenbank.FuehreAus(_Mandant,
				"DELETE FROM journal WHERE journal_prozedur = 'ipos_buch_verkauf' AND journal_parameter LIKE '%;KeyAgru=360_;%'",
				"DELETE FROM makro WHERE makro_mandant = @Mandant",
				"DELETE FROM opti WHERE opti_mandant = @Mandant",
				"DELETE FROM abes WHERE abes_mandant = @Mandant",
				"DELETE FROM aaus WHERE aaus_mandant = @Mandant",
				"DELETE FROM agru WHERE agru_mandant = @Mandant",
				"DELETE FROM grps WHERE grps_mandant = @Mandant",
				"DELETE FROM lief WHERE lief_mandant = @Mandant",
				"INSERT INTO lief (lief_mandant, lief_key_lief, lief_lief) VALUES (@Mandant, 3699, 'Hersteller 36')",
				"INSERT INTO agru (agru_mandant, agru_key_agru, agru_gg, agru_key_lief, agru_identnr, agru_modell, agru_ohne_bestand) VALUES "
					+ "(@Mandant, 3601, 36, 3699, 'ID-3601', 'Modell A', 0), (@Mandant, 3602, 36, 3699, 'ID-3602', 'Gutschein', 1)",
				"INSERT INTO aaus (aaus_mandant, aaus_key_agru, aaus_key_aaus, aaus_nos_aktiv) VALUES (@Mandant, 3601, 1, 0), (@Mandant, 3602, 1, 0)",
				"INSERT INTO grps (grps_mandant, grps_gg, grps_pos_ref, grps_groesse) VALUES (@Mandant, 36, 1, 'S'), (@Mandant, 36, 2, 'M')",
				"INSERT INTO abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_key_fili, abes_pos_ref, abes_m_bestand, abes_m_eingang, abes_m_bestellt, "
					+ "abes_m_verkauft, abes_m_reserviert, abes_m_leihgabe, abes_m_transfer, abes_w_verkauft, abes_m_ruecksend, abes_editdat, abes_m_dispo, abes_m_Korrektur) VALUES "
					+ "(@Mandant, 3601, 1, 1, 1, 5, 0, 0, 2, 0, 0, 0, 0, 0, NOW(), 3, 0), "
					+ "(@Mandant, 3601, 1, 1, 2, 1, 0, 0, 0, 0, 0, 0, 0, 0, NOW(), 0, 0), "
					+ "(@Mandant, 3601, 1, 2, 1, 9, 0, 0, 0, 0, 0, 0, 0, 0, NOW(), 0, 0)",
				// Neither negative stock on sale nor negative sales on return is allowed.
				"INSERT INTO opti (opti_mandant, opti_option, opti_wert) VALUES (@Mandant, 81, '0'), (@Mandant, 80, '0')");
		}

		[Fact]
		public void Einstellungen_werden_als_Makro_gespeichert_und_gelesen()
		{
			Dienste.Rufe<IVerkaufsErfassungService>("VerkaufsErfassungImplementation", dienst =>
			{
				// No macro exists after the constructor, so reading gives null before the first
				// save.
				Assert.Null(dienst.HoleEinstellungen(_Parameter));
				dienst.SpeichereEinstellungen(_Parameter, new VerkaufsEinstellungen());
				Assert.NotNull(dienst.HoleEinstellungen(_Parameter));
			});
			// The settings are stored under the user id, form Verkaufserfassung and name
			// Einstellungen, and empty settings are written as {}.
			Assert.Equal("{}", Datenbank.Lese(_Mandant, "SELECT makro_wert FROM makro WHERE makro_mandant = @Mandant AND makro_user = 'verkauf36' AND makro_formular = 'Verkaufserfassung' AND makro_bezeichnung = 'Einstellungen'"));
		}

		[Fact]
		public void Artikeldaten_einer_Filiale_und_ohne_Bestand_alle_Groessen()
		{
			Dienste.Rufe<IVerkaufsErfassungService>("VerkaufsErfassungImplementation", dienst =>
			{
				VerkaufArtikeldaten artikel = dienst.HoleArtikeldaten(_Parameter, 1, 3601, 1);
				Assert.Equal("ID-3601", artikel.Identnr);
				Assert.Equal("Hersteller 36", artikel.Hersteller);
				Assert.False(artikel.AttrOhneBestand);
				// Each size shows stock, sold and dispo from its stock row, so size S gives 5, 2
				// and 3 and size M gives 1, 0 and 0. The 9 units in branch 2 are not included.
				Assert.Equal(new[] { "S:5:2:3", "M:1:0:0" }, artikel.Bestaende.OrderBy(b => b.PosRef).Select(b => $"{b.Groesse}:{b.Menge}:{b.Umsatz}:{b.Dispo}"));
				Assert.All(artikel.Bestaende, b => Assert.Equal(1, b.KeyFili));

				// No stock rows: the article kept without stock gives each size of its grid, empty.
				VerkaufArtikeldaten gutschein = dienst.HoleArtikeldaten(_Parameter, 4, 3602, 1);
				Assert.True(gutschein.AttrOhneBestand);
				// Article 3602 has no stock rows at all. Branch 4 and quantity 0 are filled in for
				// sizes S and M in grid order.
				Assert.Equal(new[] { "4:S:0", "4:M:0" }, gutschein.Bestaende.Select(b => $"{b.KeyFili}:{b.Groesse}:{b.Menge}"));
			});
		}

		[Fact]
		public void Zwei_erfasste_Verkaeufe_werden_gebucht_und_ihre_Ids_zurueckgegeben()
		{
			Dienste.Rufe<IVerkaufsErfassungService>("VerkaufsErfassungImplementation", dienst =>
			{
				FehlerObjekt fehler = dienst.SpeichereListe(_Parameter, new List<VerkaufsErfassung>
				{
					_Verkauf(11, posRef: 1, menge: 2),
					_Verkauf(12, posRef: 2, menge: 1)
				});
				Assert.False(fehler.HatFehler(), fehler.ToString());
				// The ids of the booked sales come back comma-separated, in list order.
				Assert.Equal("11,12", fehler.EingefuegterSchluessel);
			});
			IList<string> aufrufe = Datenbank.Journal("ipos_buch_verkauf", ";KeyAgru=3601;");
			Assert.Equal(2, aufrufe.Count);
			// Quantities are written with four decimals, and the two calls follow the order of the
			// list.
			Assert.Contains("PosRef=1;Menge=2.0000", aufrufe[0]);
			Assert.Contains("PosRef=2;Menge=1.0000", aufrufe[1]);
			Assert.All(aufrufe, a => Assert.Contains("Referenz=152", a));
		}

		[Fact]
		public void Eine_Position_ueber_dem_Bestand_verhindert_jede_Buchung()
		{
			Dienste.Rufe<IVerkaufsErfassungService>("VerkaufsErfassungImplementation", dienst =>
			{
				// Size 2 holds 1: two sales of it fail the check, so the sale of size 1 is not booked either.
				FehlerObjekt fehler = dienst.SpeichereListe(_Parameter, new List<VerkaufsErfassung>
				{
					_Verkauf(21, posRef: 1, menge: 1),
					_Verkauf(22, posRef: 2, menge: 1),
					_Verkauf(23, posRef: 2, menge: 1)
				});
				// Size 1 holds 5, so its single sale would pass on its own. The error text starts
				// with Negativbestand, and no ids are returned.
				Assert.True(fehler.HatFehler());
				Assert.StartsWith("Negativbestand", fehler.ToString());
				Assert.Null(fehler.EingefuegterSchluessel);
			});
			// None of the three sales reaches the booking procedure.
			Assert.Empty(Datenbank.Journal("ipos_buch_verkauf", ";KeyAgru=3601;"));
		}

		/// <summary>
		/// A sale of article 3601, variant 1, in branch 1 with the given id, size and quantity; the
		/// other values are fixed.
		/// </summary>
		private static VerkaufsErfassung _Verkauf(int id, byte posRef, decimal menge)
		{
			return new VerkaufsErfassung
			{
				Id = id, KeyAgru = 3601, KeyAaus = 1, KeyFili = 1, PosRef = posRef, Menge = menge, VkAkt = 20, VkIst = 18,
				KeyPers = 7, BuchungsDatum = DateTime.Today, IstVerkauf = true
			};
		}
	}
}
