using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J11 through the host: BparImplementation called by a WCF client of IBparService, on rows of
	/// client 12 (bpar saved through the service, bpag/vert/bpla seeded with SQL).
	/// </summary>
	[Collection("Mandant 12")]
	public class BparJobTests
	{
		private const byte _Mandant = 12;
		private const int _BestNr = 1211;
		private const int _KeyAgru = 12011;
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = _Mandant, UserId = "j11", Editor = 5 };

		[Fact]
		public void Auftragspositionen_werden_gespeichert_gelesen_und_ausgewertet()
		{
			_Seede();
			Dienste.Rufe<IBparService>("BparImplementation", dienst =>
			{
				Assert.False(dienst.SpeichereListe(_Parameter, new List<Bpar> { _Bpar(1, 0, "Memo eins"), _Bpar(2, 3, null) }).HatFehler());

				Bpar eins = dienst.HoleEinen(_Parameter, _Bpar(1, 0, null));
				Assert.Equal("Memo eins", eins.bpar_memo);
				eins.bpar_fs_name = "Farbe";
				Assert.False(dienst.Speichere(_Parameter, eins).HatFehler());
				Assert.Equal("Farbe", dienst.HoleEinen(_Parameter, eins).bpar_fs_name);

				// Line 1 has an open future date (branch 2, distribution 6 "Nord") and an open past
				// one; the future one is next. Line 2's branch is fully received.
				KennzahlenWerteBpar kennzahlen = dienst.HoleKennzahlenWerte(_Parameter, _KeyAgru, 1);
				Assert.Equal(DateTime.Today.AddDays(4), kennzahlen.NaechsterLiefertermin);
				Assert.Equal("6 Nord", kennzahlen.NaechsteVerteilung);

				// "L-88" is held for branch 2 of line 1; branch 1 of both lines has no supplier number.
				Bpar mitNummer = Assert.Single(dienst.HoleAlleFuerAuftragsNrLieferant(_Parameter, new List<Filterkriterium>(), "L-88"));
				Assert.Equal(1, mitNummer.bpar_lfd_nr);
				Assert.Equal("Memo eins", mitNummer.bpar_memo);
				Assert.Equal(new short[] { 1, 2 }, dienst.HoleAlleOhneAuftragsNrLieferant(_Parameter, new List<Filterkriterium>())
					.Select(b => b.bpar_lfd_nr).OrderBy(n => n));

				// EDI: status 0 turns 1, status 3 stays; both lines take the editor.
				Assert.False(dienst.AktualisiereEdiDateiInfos(_Parameter, _BestNr, "best.edi").HatFehler());
				List<Bpar> alle = dienst.HoleAlle(_Parameter).OrderBy(b => b.bpar_lfd_nr).ToList();
				Assert.Equal(new byte[] { 1, 3 }, alle.Select(b => b.bpar_statuswe));
				Assert.Equal(new short[] { 5, 5 }, alle.Select(b => b.bpar_editor));

				dienst.Loesche(_Parameter, alle[1]);
				Assert.Single(dienst.HoleAlle(_Parameter));
			});
		}

		[Fact]
		public void Kennzahlenfehler_gibt_null_und_ungueltiger_Schluessel_wird_abgewiesen()
		{
			_Seede();
			Dienste.Rufe<IBparService>("BparImplementation", dienst =>
			{
				// Without server parameters the figures fail inside; the error is logged, not raised.
				Assert.Null(dienst.HoleKennzahlenWerte(null, _KeyAgru, 1));
				Assert.ThrowsAny<FaultException>(() => dienst.Speichere(_Parameter, _Bpar(0, 0, null)));
				Assert.Empty(dienst.HoleAlle(_Parameter));
			});
		}

		private static Bpar _Bpar(short lfdNr, byte statusWe, string memo)
		{
			return new Bpar
			{
				bpar_mandant = _Mandant, bpar_bestnr = _BestNr, bpar_lfd_nr = lfdNr, bpar_key_agru = _KeyAgru, bpar_key_aaus = 1,
				bpar_liefzeit = DateTime.Today, bpar_statuswe = statusWe, bpar_kurs = 1, bpar_memo = memo, bpar_editdat = DateTime.Now
			};
		}

		/// <summary>
		/// Removes the rows of client 12 and seeds the branch quantities of the order, two
		/// distributions and one supplier order number.
		/// </summary>
		private static void _Seede()
		{
			const string bpag = "INSERT INTO bpag (bpag_mandant, bpag_bestnr, bpag_lfd_nr, bpag_key_agru, bpag_key_aaus, bpag_key_fili, bpag_pos_ref,"
				+ " bpag_liefzeit, bpag_menge, bpag_eing_menge, bpag_statusWE, bpag_key_vert, bpag_ek, bpag_ek_brutto, bpag_key_prlp,"
				+ " bpag_vk_soll_brutto, bpag_vk_soll_netto, bpag_ek_kosten, bpag_Editdat, bpag_ek_lief) VALUES ";
			Datenbank.FuehreAus(12, 
				"DELETE FROM bpar WHERE bpar_mandant = 12",
				"DELETE FROM bpag WHERE bpag_mandant = 12",
				"DELETE FROM bpla WHERE bpla_mandant = 12",
				"DELETE FROM vert WHERE vert_mandant = 12",
				bpag + "(12, 1211, 1, 12011, 1, 1, 1, CURDATE() - INTERVAL 5 DAY, 5, 0, 0, 31, 0, 0, 0, 0, 0, 0, NOW(), 0),"
				+ " (12, 1211, 1, 12011, 1, 2, 1, CURDATE() + INTERVAL 4 DAY, 6, 1, 0, 32, 0, 0, 0, 0, 0, 0, NOW(), 0),"
				+ " (12, 1211, 2, 12011, 1, 1, 1, CURDATE() + INTERVAL 2 DAY, 2, 2, 0, 31, 0, 0, 0, 0, 0, 0, NOW(), 0)",
				"INSERT INTO vert (vert_mandant, vert_key_vert, vert_vert, vert_bez, vert_manuelle_eingabe)"
				+ " VALUES (12, 31, 5, 'Sued', 0), (12, 32, 6, 'Nord', 0)",
				"INSERT INTO bpla (bpla_mandant, bpla_bestnr, bpla_lfd_nr, bpla_key_fili, bpla_key_agru, bpla_key_aaus, bpla_pos_ref, bpla_auftragsnr_lieferant)"
				+ " VALUES (12, 1211, 1, 2, 12011, 1, 1, 'L-88')");
		}

	}
}
