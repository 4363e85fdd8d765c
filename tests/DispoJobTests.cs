using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Interfaces.Buchungen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J25-J28: order increases, decreases, redistributions and purchase conditions booked
	/// through the services as the host opens them, against the stand-in procedures; the journal
	/// shows what each procedure was given. Client 33, article groups 3301-3309.
	/// </summary>
	public class DispoJobTests
	{
		private const byte _Mandant = 33;
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = _Mandant, UserId = "dispo", Editor = 7 };

		public DispoJobTests()
		{
			Datenbank.FuehreAus(_Mandant,
				"DELETE FROM journal WHERE journal_parameter LIKE '%KeyAgru=330_;%' AND (journal_prozedur LIKE 'ipos_buch_dispo%' OR journal_prozedur LIKE 'ipos_buch_prnj_%')",
				"DELETE FROM bkop WHERE bkop_mandant = @Mandant",
				"DELETE FROM bpar WHERE bpar_mandant = @Mandant",
				_Bkop(331), _Bkop(332),
				"INSERT INTO bpar (bpar_mandant, bpar_bestnr, bpar_lfd_nr, bpar_key_agru, bpar_key_aaus, bpar_liefzeit, bpar_status, bpar_statusBEST, bpar_statusWE, bpar_kurs, bpar_editor, bpar_editdat) VALUES (@Mandant, 331, 1, 3301, 1, '2020-01-01', 0, 0, 0, 1, 1, '2020-01-01'), (@Mandant, 331, 2, 3301, 2, '2020-01-01', 0, 0, 0, 1, 1, '2020-01-01')");
		}

		[Fact]
		public void Dispo_Plus_legt_die_Position_an_bucht_und_aktualisiert_den_Auftragskopf()
		{
			Dienste.Rufe<IDispoPlusService>("DispoPlusImplementation", dienst =>
				Assert.False(dienst.Buche(new List<BuchungDispoPlus>
				{
					_DispoPlus(3301, 331, -1, true),
					_DispoPlus(3302, 332, 4, false)
				}).HatFehler()));

			IList<string> aufrufe = _Journal("ipos_buch_dispoplus");
			Assert.Equal(2, aufrufe.Count);
			Assert.Contains("KeyAgru=3301;KeyAaus=3;KeyLief=;Liefertermin=2026-05-04 00:00:00;Bestellnummer=331;LfdNr=3;KeyWgru=;KeyFarbe=;KeyHerst=;KeySaison=;Lieferschein=1;", aufrufe[0]);
			Assert.Contains("Laptopimport=0;Katalognummer=K-331;KeyVert=;KeyFili=4;PosRef=2;Menge=5.0000;", aufrufe[0]);
			Assert.Contains("KeyFiliLieferung=6", aufrufe[0]);
			Assert.Contains("LfdNr=4;", aufrufe[1]);
			Assert.Contains("Lieferschein=0;", aufrufe[1]);
			// The new line 3 of order 331 carries the first position's values.
			Assert.Equal("3301|3|EUR|K-331|6", Datenbank.Lese(_Mandant, "SELECT CONCAT_WS('|', bpar_key_agru, bpar_key_aaus, bpar_waer, bpar_katalognr, bpar_key_fili_lieferung) FROM bpar WHERE bpar_mandant = @Mandant AND bpar_bestnr = 331 AND bpar_lfd_nr = 3"));
			Assert.Equal("0", Datenbank.Lese(_Mandant, "SELECT COUNT(*) FROM bpar WHERE bpar_mandant = @Mandant AND bpar_bestnr = 332"));
			Assert.Equal("2", Datenbank.Lese(_Mandant, "SELECT COUNT(*) FROM bkop WHERE bkop_mandant = @Mandant AND bkop_editor = 7 AND bkop_editdat > '2020-01-01'"));
			string etikett = _Journal("ipos_buch_prnj_etiketten_create").Single();
			Assert.Contains("KeyAgru=3301;KeyAaus=3;KeyFili=4;PosRef=2;Menge=5.0000;BuchArt=2;", etikett);
		}

		private static BuchungDispoPlus _DispoPlus(int keyAgru, int bestellnummer, short lfdNr, bool druck)
		{
			return new BuchungDispoPlus
			{
				Parameter = _Parameter, KeyAgru = keyAgru, KeyAaus = 3, Bestellnummer = bestellnummer, LfdNr = lfdNr,
				Liefertermin = new DateTime(2026, 5, 4, 14, 30, 0), Waehrung = "EUR", Katalognummer = "K-" + bestellnummer,
				DruckeLieferschein = druck, DruckeEtikett = druck,
				Positionen = new List<IBuchungDispoPlusPosition>
				{
					new BuchungDispoPlusPosition { KeyFili = 4, PosRef = 2, Menge = 5, Kurs = 1, FsName = "Gr", KeyFiliLieferung = 6 }
				}
			};
		}

		private static IList<string> _Journal(string prozedur)
		{
			return Datenbank.Journal(prozedur).Where(z => System.Text.RegularExpressions.Regex.IsMatch(z, "KeyAgru=330\\d;")).ToList();
		}

		private static string _Bkop(int bestnr)
		{
			return "INSERT INTO bkop (bkop_mandant, bkop_bestnr, bkop_key_lief, bkop_bestart, bkop_bestellt, bkop_ueberm, bkop_statusBEST, bkop_statusWE, bkop_editor, bkop_editdat, bkop_vk_update, bkop_vorl_auftrag, bkop_filialauftrag) "
				+ "VALUES (@Mandant, " + bestnr + ", 1, 1, '2020-01-01', 0, 0, 0, 1, '2020-01-01', 0, 0, 0)";
		}
	}
}
