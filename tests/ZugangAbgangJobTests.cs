/*
 * Tests that stock additions, removals and goods-receipt cancellations, booked through the
 * services as the host opens them, write the expected parameter strings to the journal. Each test
 * builds bookings with the two factory helpers, submits them through Dienste.Rufe, and then reads
 * the journal entries matched by _Eigene. The constructor first deletes those same entries, so
 * every test starts with no matching rows for the four procedures. KeyAgru values outside
 * 3700–3799 are neither cleared nor found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Interfaces.Buchungen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J30 and J32: stock additions/removals and goods-receipt cancellations through the services
	/// as the host opens them; the journal shows the assortment strings and labels they sent.
	/// </summary>
	public class ZugangAbgangJobTests
	{
		/// <summary>
		/// Regex matching KeyAgru 3700 to 3799 followed by a semicolon; it scopes both the cleanup
		/// and every journal read to this class's bookings.
		/// </summary>
		private const string _Eigene = "KeyAgru=37[0-9]{2};";

		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = 37, UserId = "lager", Editor = 3 };

		public ZugangAbgangJobTests()
		{
			// xUnit creates a new instance for each Fact, so this delete runs before every test
			// and clears rows left by earlier runs; the pattern repeats _Eigene.
			Datenbank.FuehreAus(37, "DELETE FROM journal WHERE journal_prozedur IN ('ipos_buch_zugangabgang', 'ipos_buch_wareneingangstorno', 'ipos_buch_prnj_etiketten_create', 'ipos_buch_prnj_kartei_create') AND journal_parameter REGEXP 'KeyAgru=37[0-9]{2};'");
		}

		[Fact]
		public void Zugaenge_und_Abgaenge_senden_den_Sortimentsstring_und_drucken_Etiketten_mit_ihrer_Buchart()
		{
			Dienste.Rufe<IZugangAbgangService>("ZugangAbgangImplementation", dienst =>
				Assert.False(dienst.Buche(new List<BuchungZugangAbgang>
				{
					_ZugangAbgang(3701, 7, new BuchungsPosition { PosRef = 1, Menge = 2 }, new BuchungsPosition { PosRef = 3, Menge = 1.5m }),
					_ZugangAbgang(3702, 8, new BuchungsPosition { PosRef = 2, Menge = -1 })
				}).HatFehler()));

			IList<string> buchungen = Datenbank.Journal("ipos_buch_zugangabgang", _Eigene);
			Assert.Equal(2, buchungen.Count);
			Assert.Contains("KeyAgru=3701;", buchungen[0]);
			// Sortiment lists each position as PosRef:Menge followed by a semicolon, so positions
			// (1, 2) and (3, 1.5m) give "1:2;3:1.5;".
			Assert.Contains("Buchart=7;Sortiment=1:2;3:1.5;", buchungen[0]);
			Assert.Contains("Buchgrund=12", buchungen[0]);
			Assert.Contains("Buchart=8;Sortiment=2:-1;", buchungen[1]);
			IList<string> etiketten = Datenbank.Journal("ipos_buch_prnj_etiketten_create", _Eigene);
			// DruckeEtikett is set, so one label entry is expected per position: 2 from booking
			// 3701 plus 1 from 3702. Index 1 is 3701's second position, and the label shows its
			// quantity as 1.5000.
			Assert.Equal(3, etiketten.Count);
			Assert.Contains("PosRef=3;Menge=1.5000;BuchArt=7;", etiketten[1]);
			Assert.Contains("KeyAgru=3702;", etiketten[2]);
			Assert.Contains("BuchArt=8;", etiketten[2]);
		}

		[Fact]
		public void Ein_Zugang_mit_leerer_Position_wird_abgelehnt_und_nichts_gebucht()
		{
			// The null position in the second booking makes the whole list fail, including the
			// valid first booking.
			Dienste.Rufe<IZugangAbgangService>("ZugangAbgangImplementation", dienst =>
				Assert.Equal("Die Buchung kann nicht durchgeführt werden.", dienst.Buche(new List<BuchungZugangAbgang>
				{
					_ZugangAbgang(3703, 7, new BuchungsPosition { PosRef = 1, Menge = 1 }),
					_ZugangAbgang(3704, 7, new BuchungsPosition { PosRef = 1, Menge = 1 }, null)
				}).ToString()));

			// The failure rolls the whole transaction back and prints nothing.
			Assert.Empty(Datenbank.Journal("ipos_buch_zugangabgang", _Eigene));
			Assert.Empty(Datenbank.Journal("ipos_buch_prnj_etiketten_create", _Eigene));
		}

		[Fact]
		public void Wareneingangs_Stornos_senden_Sortiment_Referenz_und_Person()
		{
			Dienste.Rufe<IWareneingangStornoService>("WareneingangStornoImplementation", dienst =>
				Assert.False(dienst.Buche(new List<BuchungWareneingangStorno>
				{
					_Storno(3711, "WE-37-1", new BuchungsPosition { PosRef = 4, Menge = 3 }, new BuchungsPosition { PosRef = 5, Menge = 1 }),
					_Storno(3712, "WE-37-2", new BuchungsPosition { PosRef = 1, Menge = 0.25m })
				}).HatFehler()));

			IList<string> stornos = Datenbank.Journal("ipos_buch_wareneingangstorno", _Eigene);
			Assert.Equal(2, stornos.Count);
			// The full-string comparison fixes field order. DruckeLieferschein = true appears as
			// DjLieferschein=1, and the other values come from _Storno's constants.
			Assert.Equal("Mandant=37;Editor=3;KeyAgru=3711;KeyAaus=2;KeyFili=6;Sortiment=4:3;5:1;DjLieferschein=1;BkorReferenz=WE-37-1;KeyPers=99", stornos[0]);
			Assert.Contains("Sortiment=1:0.25;", stornos[1]);
			Assert.Contains("BkorReferenz=WE-37-2;", stornos[1]);
		}

		[Fact]
		public void Ein_fehlschlagender_Storno_meldet_die_abgelehnte_Buchung()
		{
			Dienste.Rufe<IWareneingangStornoService>("WareneingangStornoImplementation", dienst =>
			{
				FehlerObjekt fehler = dienst.Buche(new List<BuchungWareneingangStorno>
				{
					_Storno(3713, "WE-37-3", new BuchungsPosition { PosRef = 1, Menge = 1 }, null)
				});
				// The error object's text is compared with the enum member's name.
				Assert.Equal(FehlerNummer.fnBuchungWurdeAbgelehnt.ToString(), fehler.ToString());
			});
			Assert.Empty(Datenbank.Journal("ipos_buch_wareneingangstorno", _Eigene));
		}

		/// <summary>
		/// Fixed values KeyAaus 1, KeyFili 5 and Buchgrund 12 apply to every booking; a null in
		/// positionen stays in the list.
		/// </summary>
		private static BuchungZugangAbgang _ZugangAbgang(int keyAgru, byte buchart, params BuchungsPosition[] positionen)
		{
			return new BuchungZugangAbgang
			{
				Parameter = _Parameter, KeyAgru = keyAgru, KeyAaus = 1, KeyFili = 5, Buchart = buchart, Buchgrund = 12,
				Buchdatum = DateTime.Today, Memo = "Inventur", DruckeEtikett = true, Positionen = positionen.ToList()
			};
		}

		/// <summary>
		/// Cast produces the List&lt;IBuchungsPosition&gt; that Positionen takes; null elements
		/// pass through unchanged.
		/// </summary>
		private static BuchungWareneingangStorno _Storno(int keyAgru, string referenz, params BuchungsPosition[] positionen)
		{
			return new BuchungWareneingangStorno
			{
				Parameter = _Parameter, Mandant = 37, Editor = 3, KeyAgru = keyAgru, KeyAaus = 2, KeyFili = 6, BkorReferenz = referenz,
				KeyPers = 99, DruckeLieferschein = true, Positionen = positionen.Cast<IBuchungsPosition>().ToList()
			};
		}
	}
}
