using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J10 through the host: BpagImplementation called by a WCF client of IBpagService, on rows of
	/// client 12 (bpag saved through the service, bkop/bpla seeded with SQL).
	/// </summary>
	[Collection("Mandant 12")]
	public class BpagJobTests
	{
		private const byte _Mandant = 12;
		private const int _KeyAgru = 12010;
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = _Mandant, UserId = "j10" };

		[Fact]
		public void Filialmengen_werden_gespeichert_ausgewertet_und_aktualisiert()
		{
			_Seede();
			Dienste.Rufe<IBpagService>("BpagImplementation", dienst =>
			{
				Assert.False(dienst.SpeichereListe(_Parameter, new List<Bpag>
				{
					_Bpag(1201, 1, 1, 3, 10, 4),
					_Bpag(1201, 2, 1, 1, 7, 0),
					_Bpag(1202, 1, 2, 2, 3, 0),
					_Bpag(1202, 2, 2, 40, 0, 0)
				}).HatFehler());

				// Delivery within a week: the first three positions (branch, size and quantities only).
				List<Bpag> offen = dienst.ErmittleOffeneDispoMengeFuer(_Parameter, _KeyAgru, 1, DateTime.Today, DateTime.Today.AddDays(7))
					.OrderBy(b => b.bpag_key_fili).ThenBy(b => b.bpag_pos_ref).ToList();
				Assert.Equal(new[] { 10m, 3m, 7m }, offen.Select(b => b.bpag_menge));
				Assert.Equal(new decimal?[] { 4m, 0m, 0m }, offen.Select(b => b.bpag_eing_menge));

				// Supplier order number "L-77" is held for branch 1 of order 1201 only.
				Assert.Equal(new[] { 1 }, dienst.HoleAlleFuerAuftragsNrLieferant(_Parameter, new List<Filterkriterium>(), "L-77").Select(b => b.bpag_key_fili));
				Assert.Equal(new[] { 2 }, dienst.HoleAlleOhneAuftragsNrLieferant(_Parameter,
					Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "bpag_bestnr", 1201)).Select(b => b.bpag_key_fili));

				Assert.Equal(DateTime.Today.AddDays(1), dienst.ErmittleNaechstenLieferterminFuer(_Parameter, _KeyAgru, 1));
				Assert.Equal(6 + 7 + 3, dienst.ErmittleDispomengeDerNaechsten7Tage(_Parameter));
				Assert.Equal(6 + 7, dienst.ErmittleNosDispomenge(_Parameter));
				Bpag anzahl = dienst.ErmittleAnzahlDerFilialenImAuftrag(_Parameter, 1201);
				Assert.Equal(2, anzahl.AnzahlDerFilialenImAuftrag);
				Assert.Equal(2, anzahl.bpag_key_fili);

				// EDI: status 0 turns 1 for the positions of order 1202 with a quantity, not for the one without.
				Assert.False(dienst.AktualisiereEdiDateiInfos(_Parameter, 1202, "best.edi").HatFehler());
				Assert.Equal(new byte[] { 1, 0 }, dienst.HoleAlleFuerFilter(_Parameter,
					Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "bpag_bestnr", 1202))
					.OrderBy(b => b.bpag_key_fili).Select(b => b.bpag_statuswe));

				FehlerObjekt verteilt = dienst.AendereVerteilung(_Parameter, new List<BpagParameter>
				{
					new BpagParameter { BestNr = 1201, LfdNr = 1, KeyAgru = _KeyAgru, KeyAaus = 1, KeyFili = 1 },
					new BpagParameter { BestNr = 1201, LfdNr = 1, KeyAgru = _KeyAgru, KeyAaus = 1, KeyFili = 2 }
				}, 77);
				Assert.Equal(0, verteilt.Count);
				Assert.Equal(new int?[] { 77, 77, null, null }, dienst.HoleAlle(_Parameter)
					.OrderBy(b => b.bpag_bestnr).ThenBy(b => b.bpag_key_fili).Select(b => b.bpag_key_vert));
			});
		}

		[Fact]
		public void Verteilung_ohne_Treffer_meldet_je_Block_ohne_Fehler()
		{
			_Seede();
			Dienste.Rufe<IBpagService>("BpagImplementation", dienst =>
			{
				Assert.False(dienst.Speichere(_Parameter, _Bpag(1201, 1, 1, 3, 10, 0)).HatFehler());

				// 60 positions give two blocks of 50 and 10; only the second one holds the saved key.
				List<BpagParameter> parameter = Enumerable.Range(100, 60)
					.Select(fili => new BpagParameter { BestNr = 1201, LfdNr = 1, KeyAgru = _KeyAgru, KeyAaus = 1, KeyFili = fili }).ToList();
				parameter[55].KeyFili = 1;
				FehlerObjekt ergebnis = dienst.AendereVerteilung(_Parameter, parameter, 88);

				Assert.False(ergebnis.HatFehler());
				Assert.Equal(FehlerNummer.KeinFehler, Assert.Single(ergebnis.Fehlermeldungen).Nummer);
				Assert.Equal(88, Assert.Single(dienst.HoleAlle(_Parameter)).bpag_key_vert);
			});
		}

		private static Bpag _Bpag(int bestNr, int keyFili, byte posRef, int tage, decimal menge, decimal eingang)
		{
			return new Bpag
			{
				bpag_mandant = _Mandant, bpag_bestnr = bestNr, bpag_lfd_nr = 1, bpag_key_agru = _KeyAgru, bpag_key_aaus = 1,
				bpag_key_fili = keyFili, bpag_pos_ref = posRef, bpag_liefzeit = DateTime.Today.AddDays(tage),
				bpag_menge = menge, bpag_eing_menge = eingang, bpag_editdat = DateTime.Now
			};
		}

		/// <summary>
		/// Removes the rows of client 12 and seeds the order headers (1201 NOS, 1202 not) and one
		/// supplier order number.
		/// </summary>
		private static void _Seede()
		{
			Datenbank.FuehreAus(12, 
				"DELETE FROM bpag WHERE bpag_mandant = 12",
				"DELETE FROM bkop WHERE bkop_mandant = 12",
				"DELETE FROM bpla WHERE bpla_mandant = 12",
				"INSERT INTO bkop (bkop_mandant, bkop_bestnr, bkop_key_lief, bkop_bestart, bkop_bestellt, bkop_ueberm, bkop_statusBEST, bkop_statusWE, bkop_editor, bkop_editdat, bkop_beig, bkop_vk_update, bkop_vorl_auftrag, bkop_filialauftrag)"
				+ " VALUES (12, 1201, 1, 0, NOW(), 0, 0, 0, 0, NOW(), 'NOS', 0, 0, 0), (12, 1202, 1, 0, NOW(), 0, 0, 0, 0, NOW(), 'SAI', 0, 0, 0)",
				"INSERT INTO bpla (bpla_mandant, bpla_bestnr, bpla_lfd_nr, bpla_key_fili, bpla_key_agru, bpla_key_aaus, bpla_pos_ref, bpla_auftragsnr_lieferant)"
				+ " VALUES (12, 1201, 1, 1, " + _KeyAgru + ", 1, 1, 'L-77')");
		}

	}
}
