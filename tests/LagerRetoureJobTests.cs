using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Implementationen.Buchungen;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J45 and J46: the return-stock bookings, called in process as the code offers them, bound to
	/// a DbSession transaction (client 35).
	/// </summary>
	public class LagerRetoureJobTests
	{
		private const byte _Mandant = 35;
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = _Mandant, UserId = "retoure", Editor = 7 };

		public LagerRetoureJobTests()
		{
			Datenbank.FuehreAus(_Mandant,
				"DELETE FROM journal WHERE journal_prozedur = 'ipos_buch_mengenkorrekturfuerlagerretoure' AND journal_parameter LIKE 'Mandant=35;%'");
		}

		[Fact]
		public void Mengenkorrektur_bucht_jede_Position_mit_Mandant_und_Editor()
		{
			Ergebnis ergebnis = null;
			new DbSession().FuehreInTransaktionAus(dbZugriff =>
			{
				var bucher = new BucherMengenKorrekturFuerLagerRetoure();
				bucher.InitialisiereBucher(dbZugriff);
				ergebnis = bucher.Buche(_Parameter, new BuchungMengenKorrekturFuerLagerRetoure
				{
					Positionen = new List<BuchungMengenKorrekturFuerLagerRetourePosition>
					{
						new BuchungMengenKorrekturFuerLagerRetourePosition { Menge = 3 },
						new BuchungMengenKorrekturFuerLagerRetourePosition { Menge = 0 }
					}
				});
				return ergebnis.Fehler;
			});

			Assert.True(ergebnis.IstErfolgreich);
			Assert.Equal(new[] { "Mandant=35;Editor=7;Menge=3", "Mandant=35;Editor=7;Menge=0" },
				Datenbank.Journal("ipos_buch_mengenkorrekturfuerlagerretoure").Where(z => z.StartsWith("Mandant=35;")));
		}

		[Fact]
		public void Mengenkorrektur_ohne_Position_mit_Menge_ist_Erfolg_ohne_Buchung()
		{
			var bucher = new BucherMengenKorrekturFuerLagerRetoure();
			Assert.True(bucher.Buche(_Parameter, null).IstErfolgreich);
			Assert.True(bucher.Buche(_Parameter, new BuchungMengenKorrekturFuerLagerRetoure
			{
				Positionen = new List<BuchungMengenKorrekturFuerLagerRetourePosition> { new BuchungMengenKorrekturFuerLagerRetourePosition { Menge = -2 } }
			}).IstErfolgreich);
			Assert.Empty(Datenbank.Journal("ipos_buch_mengenkorrekturfuerlagerretoure").Where(z => z.StartsWith("Mandant=35;")));
		}
	}
}
