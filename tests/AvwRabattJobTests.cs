/*
 * Calls the discount saver directly for client 32 and article 3205. The first test passes three
 * discount positions and checks the header (rabk), lines (rabf) and price-discount rows (prap)
 * that result. The second passes only a negative value and checks that the article's existing
 * header is deleted while another article's header stays. _Bereite clears the three tables before
 * each test.
 */
using System.Collections.Generic;
using ElvoNex.Implementationen.Buchungen;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J44 in process: AvwRabattSpeicherer as the price service calls it, each save in a transaction
	/// of its own (client 32, article 3205).
	/// </summary>
	public class AvwRabattJobTests
	{
		private const byte _Mandant = 32;
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = _Mandant, UserId = "j44" };

		[Fact]
		public void Freie_Rabatte_werden_mit_Kopf_und_Positionen_gespeichert()
		{
			_Bereite();
			// The zero entry must be dropped. The other two cover multiplied with active set, and
			// additive with no text and active cleared.
			FehlerObjekt fehler = new AvwRabattSpeicherer().Speichere(_Parameter, 3205, new List<RabattKalkulationPosition>
			{
				new RabattKalkulationPosition { Wert = 0, Text = "nichts" },
				new RabattKalkulationPosition { Wert = 3, Aktiv = true, Text = "Skonto", SummierungsArt = RabattSummierungsArt.Multipliziert },
				new RabattKalkulationPosition { Wert = 2.5m, Aktiv = false, Text = null, SummierungsArt = RabattSummierungsArt.Additiv }
			});

			// Lines 1 and 2 are the positive values; an empty text becomes "-". The positions lie under
			// the returned key.
			Assert.False(fehler.HatFehler());
			// The header is keyed by the article 3205, with type A and variant 1.
			Assert.Equal("A/1", Datenbank.Lese(_Mandant, "SELECT CONCAT(rabk_typ, '/', rabk_key_aaus) FROM rabk WHERE rabk_mandant = @Mandant AND rabk_key_rabk = 3205"));
			// Aktiv becomes 1 or 0. Multipliziert writes additiv 0 and Additiv writes 1.
			Assert.Equal("1:Skonto:3.0000:1:0,2:-:2.5000:0:1", Datenbank.Lese(_Mandant, "SELECT GROUP_CONCAT(CONCAT(rabf_posnr, ':', rabf_bez, ':', rabf_rabatt, ':', rabf_aktiv, ':', rabf_additiv) ORDER BY rabf_posnr) FROM rabf WHERE rabf_mandant = @Mandant AND rabf_key_rabk = 3205"));
			// prap copies line number, text and value but no flags. Its header key is the one
			// returned in EingefuegterSchluessel.
			Assert.Equal("1:Skonto:3.0000,2:-:2.5000", Datenbank.Lese(_Mandant, "SELECT GROUP_CONCAT(CONCAT(prap_posnr, ':', prap_bez, ':', prap_rabatt) ORDER BY prap_posnr) FROM prap WHERE prap_mandant = @Mandant AND prap_key_prak = " + int.Parse(fehler.EingefuegterSchluessel)));
		}

		[Fact]
		public void Ohne_positiven_Rabatt_wird_der_Kopf_geloescht()
		{
			_Bereite("INSERT INTO rabk (rabk_mandant, rabk_typ, rabk_key_rabk, rabk_key_aaus) VALUES (@Mandant, 'A', 3205, 1), (@Mandant, 'A', 3206, 1)");
			// -2 is not positive, so no discount remains to store.
			FehlerObjekt fehler = new AvwRabattSpeicherer().Speichere(_Parameter, 3205, new List<RabattKalkulationPosition> { new RabattKalkulationPosition { Wert = -2 } });

			Assert.False(fehler.HatFehler());
			Assert.Null(fehler.EingefuegterSchluessel);
			// Only the header of article 3205 is removed; 3206 stays.
			Assert.Equal("3206", Datenbank.Lese(_Mandant, "SELECT GROUP_CONCAT(rabk_key_rabk) FROM rabk WHERE rabk_mandant = @Mandant"));
		}

		private static void _Bereite(params string[] zeilen)
		{
			var statements = new List<string>
			{
				"DELETE FROM rabk WHERE rabk_mandant = @Mandant", "DELETE FROM rabf WHERE rabf_mandant = @Mandant",
				"DELETE FROM prap WHERE prap_mandant = @Mandant"
			};
			statements.AddRange(zeilen);
			Datenbank.FuehreAus(_Mandant, statements.ToArray());
		}
	}
}
