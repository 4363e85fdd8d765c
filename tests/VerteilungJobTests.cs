/*
 * Distributes a commission-warehouse receipt to branches through Buchungsverarbeiter for client
 * 37, bound to a transaction by Dienste.BucheGebunden. The constructor builds one receipt with two
 * groups: 5 units of article 3721 size M distributed by branch keys, and 3 units of article 3722
 * size L entered by hand for branches 12 and 13. It also sets the options that steer the
 * distribution. The facts read the journal rows of the distribution and label procedures, and
 * _Mengen turns movement rows into article:branch:quantity strings for comparison.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Implementationen.Buchungen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J40: a commission-warehouse receipt distributed to the branches through the booking
	/// processor, bound to a transaction as the larger program calls it; the stand-in procedures
	/// journal the goods movements they book, the label procedure the labels.
	/// </summary>
	public class VerteilungJobTests
	{
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = 37, UserId = "verteilung", Editor = 3 };

		public VerteilungJobTests()
		{
			// Each fact uses its own PC name (PC37, PC37F, PC37R). The pattern PC37% clears the
			// rows of all three, along with the label rows of articles 3720 to 3729.
			Datenbank.FuehreAus(37,
				"DELETE FROM journal WHERE (journal_prozedur LIKE 'ipos_buch_verteilung_%' AND journal_parameter LIKE 'PcName=PC37%') OR (journal_prozedur = 'ipos_buch_prnj_etiketten_create' AND journal_parameter REGEXP 'KeyAgru=372[0-9];')",
				"DELETE FROM fili WHERE fili_mandant = @Mandant", "DELETE FROM vert WHERE vert_mandant = @Mandant", "DELETE FROM opti WHERE opti_mandant = @Mandant",
				"DELETE FROM agru WHERE agru_mandant = @Mandant", "DELETE FROM grps WHERE grps_mandant = @Mandant", "DELETE FROM wkop WHERE wkop_mandant = @Mandant",
				"DELETE FROM wpar WHERE wpar_mandant = @Mandant", "DELETE FROM wpag WHERE wpag_mandant = @Mandant", "DELETE FROM bebw WHERE bebw_mandant = @Mandant",
				"DELETE FROM abes WHERE abes_mandant = @Mandant", "DELETE FROM wabe WHERE wabe_mandant = @Mandant",
				// The commission warehouse 90 receives; branches 11, 12, 13 and the central warehouse 99.
				"INSERT INTO fili (fili_mandant, fili_key_fili, fili_fili, fili_kommissionslager, fili_ztlg) VALUES (@Mandant, 3790, 90, 1, 0), (@Mandant, 3791, 11, 0, 0), (@Mandant, 3792, 12, 0, 0), (@Mandant, 3793, 13, 0, 0), (@Mandant, 3799, 99, 0, 1)",
				// Size M by branch keys with the central warehouse, size L entered by hand to branches 12 and 13.
				"INSERT INTO vert (vert_mandant, vert_key_vert, vert_bez, vert_manuelle_eingabe, vert_filialkeys) VALUES (@Mandant, 3781, 'Filialen', 0, '3791,3792,3799'), (@Mandant, 3782, 'G:L:12,13', 1, NULL)",
				// Minimum 2 a branch, last branch served 11, branches direct, central warehouses over the transfer account.
				"INSERT INTO opti (opti_mandant, opti_option, opti_wert) VALUES (@Mandant, 5132, '2'), (@Mandant, 5135, '11'), (@Mandant, 5121, '0'), (@Mandant, 5125, '1')",
				"INSERT INTO agru (agru_mandant, agru_key_agru, agru_gg, agru_key_lief) VALUES (@Mandant, 3721, 3721, 1), (@Mandant, 3722, 3722, 1)",
				"INSERT INTO grps (grps_mandant, grps_gg, grps_pos_ref, grps_groesse) VALUES (@Mandant, 3721, 1, 'M'), (@Mandant, 3722, 2, 'L')",
				"INSERT INTO wkop (wkop_mandant, wkop_key_wkop, wkop_eingangsdatum, wkop_lieferschein_lief) VALUES (@Mandant, 3701, '2026-12-01', 'LS-37')",
				"INSERT INTO wpar (wpar_mandant, wpar_key_wkop, wpar_key_wpar) VALUES (@Mandant, 3701, 1)",
				"INSERT INTO wpag (wpag_mandant, wpag_key_wkop, wpag_key_wpar, wpag_key_wpag, wpag_bestnr, wpag_menge, wpag_key_vert) VALUES (@Mandant, 3701, 1, 1, 370, 5, 3781), (@Mandant, 3701, 1, 2, 370, 3, 3782)",
				"INSERT INTO bebw (bebw_mandant, bebw_nummer, bebw_key_wkop, bebw_key_wpar, bebw_key_wpag, bebw_key_fili, bebw_key_agru, bebw_key_aaus, bebw_pos_ref, bebw_menge) VALUES (@Mandant, 3701, 3701, 1, 1, 3790, 3721, 1, 1, 5), (@Mandant, 3702, 3701, 1, 2, 3790, 3722, 1, 2, 3)",
				// Branch 11 holds one of size M already.
				"INSERT INTO abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_key_fili, abes_pos_ref, abes_m_bestand, abes_m_eingang, abes_m_bestellt, abes_m_verkauft, abes_m_reserviert, abes_m_leihgabe, abes_m_transfer, abes_w_verkauft, abes_m_ruecksend, abes_editdat, abes_m_dispo, abes_m_Korrektur) VALUES (@Mandant, 3721, 1, 3791, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, '2026-12-01', 0, 0)");
		}

		[Fact]
		public void Die_Verteilung_gibt_jeder_Filiale_die_Mindestmenge_reihum_und_den_Rest_ueber_Transfer_ans_Zentrallager()
		{
			FehlerObjekt fehler = Dienste.BucheGebunden(new Buchungsverarbeiter(), new List<IBuchung> { _Verteilung("PC37") });

			Assert.False(fehler.HatFehler(), fehler.ToString());
			IList<string> direkt = Datenbank.Journal("ipos_buch_verteilung_ohne_transferkonto").Where(z => z.StartsWith("PcName=PC37;")).ToList();
			// The first direct row is the call's head, with the flags and no positions. _Mengen
			// leaves it out because it has no Referenz.
			Assert.Equal("PcName=PC37;Lieferschein=1;NegativerBestandErlaubt=0", direkt[0]);
			// Of the 5 units of size M, branch 11 gets only 1 because it already holds one and the
			// minimum is 2, and branch 12 gets 2. Of the 3 units of size L, branch 12 gets 1 and
			// branch 13 gets 2.
			Assert.Equal(new[] { "3721:3791:1", "3721:3792:2", "3722:3792:1", "3722:3793:2" }, _Mengen(direkt));
			IList<string> transfer = Datenbank.Journal("ipos_buch_verteilung_mit_transferkonto").Where(z => z.StartsWith("PcName=PC37;")).ToList();
			// The remaining 2 units of size M reach central warehouse 99 only through the
			// transfer-account procedure, which makes 1 + 2 + 2 = 5.
			Assert.Equal(new[] { "3721:3799:2" }, _Mengen(transfer));

			IList<string> etiketten = Datenbank.Journal("ipos_buch_prnj_etiketten_create").Where(z => z.Contains("KeyAgru=372")).ToList();
			// There is one label row per booked movement: four direct and one over the transfer
			// account.
			Assert.Equal(5, etiketten.Count);
			Assert.Contains(etiketten, e => e.Contains("KeyAgru=3721;KeyAaus=1;KeyFili=3799;PosRef=1;Menge=2.0000;BuchArt=4;"));
			Assert.Contains(etiketten, e => e.Contains("KeyAgru=3722;KeyAaus=1;KeyFili=3793;PosRef=2;Menge=2.0000;BuchArt=4;"));

			// The last branch served is written back; the PC's movements are gone.
			Assert.Equal("13", Datenbank.Lese(37, "SELECT opti_wert FROM opti WHERE opti_mandant = @Mandant AND opti_option = 5135"));
			Assert.Equal("0", Datenbank.Lese(37, "SELECT COUNT(*) FROM wabe WHERE wabe_mandant = @Mandant"));
		}

		[Fact]
		public void Unlesbare_Filialschluessel_lassen_die_Verteilung_scheitern()
		{
			// A semicolon is not the comma the other key lists use, so reading the keys fails with
			// a FormatException.
			Datenbank.FuehreAus(37, "UPDATE vert SET vert_filialkeys = '3791;3792' WHERE vert_mandant = @Mandant AND vert_key_vert = 3781");

			FehlerObjekt fehler = Dienste.BucheGebunden(new Buchungsverarbeiter(), new List<IBuchung> { _Verteilung("PC37F") });

			// The error comes back in the FehlerObjekt rather than as an exception, and no
			// movement under PC37F is journaled.
			Assert.StartsWith("Die Buchung kann nicht durchgeführt werden., System.FormatException", fehler.ToString());
			Assert.DoesNotContain(Datenbank.Journal("ipos_buch_verteilung_ohne_transferkonto"), z => z.StartsWith("PcName=PC37F;"));
		}

		[Fact]
		public void Eine_zurueckgerollte_Verteilung_hinterlaesst_auch_keine_Etiketten()
		{
			// Rolling back still reports no error, but neither movements nor labels remain, so the
			// labels are written in the same transaction.
			Assert.False(Dienste.BucheGebunden(new Buchungsverarbeiter(), new List<IBuchung> { _Verteilung("PC37R") }, zurueckrollen: true).HatFehler());

			Assert.DoesNotContain(Datenbank.Journal("ipos_buch_verteilung_ohne_transferkonto"), z => z.StartsWith("PcName=PC37R;"));
			Assert.DoesNotContain(Datenbank.Journal("ipos_buch_prnj_etiketten_create"), z => z.Contains("KeyAgru=372"));
		}

		/// <summary>
		/// Both receipt groups of receipt 3701. The PC name tags the journal rows, and the print
		/// flags ask for labels and a delivery note.
		/// </summary>
		private static BuchungVerteilung _Verteilung(string pcName)
		{
			return new BuchungVerteilung
			{
				Parameter = _Parameter, PcName = pcName, DruckeEtikett = true, DruckeLieferschein = true,
				Positionen = new List<IBuchungVerteilungPosition>
				{
					new BuchungVerteilungPosition { KeyWkop = 3701, KeyWpar = 1, KeyWpag = 1 },
					new BuchungVerteilungPosition { KeyWkop = 3701, KeyWpar = 1, KeyWpag = 2 }
				}
			};
		}

		/// <summary>
		/// The booked movements as "article:branch:quantity", sorted.
		/// </summary>
		private static IList<string> _Mengen(IEnumerable<string> zeilen)
		{
			// The head row is told apart from movement rows by the Referenz part those carry. Each
			// row becomes a key-value map, and Menge is parsed with the invariant culture and
			// printed without decimals, so KeyAgru=3721, KeyFiliAn=3799 and Menge=2.0000 give
			// 3721:3799:2. A part without = or a repeated key makes building the map throw.
			return zeilen.Where(z => z.Contains(";Referenz="))
				.Select(z => z.Split(';').ToDictionary(t => t.Split('=')[0], t => t.Split('=')[1]))
				.Select(w => w["KeyAgru"] + ":" + w["KeyFiliAn"] + ":" + decimal.Parse(w["Menge"], System.Globalization.CultureInfo.InvariantCulture).ToString("0"))
				.OrderBy(s => s).ToList();
		}
	}
}
