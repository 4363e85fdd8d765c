using System;
using System.Linq;
using System.ServiceModel;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J02 through the host: OffeneArtikelAuftragsPositionImplementation called by a WCF client of
	/// IOffeneArtikelAuftragsPositionService, on bkop/bpar/bpag rows of client 12 seeded with SQL.
	/// </summary>
	[Collection("Mandant 12")]
	public class OffeneArtikelAuftragsPositionJobTests
	{
		private const int _KeyAgru = 12021;
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = 12, UserId = "j02" };

		[Fact]
		public void Offene_Dispos_werden_fuer_Disposition_und_Wareneingang_gelesen()
		{
			_Seede();
			Dienste.Rufe<IOffeneArtikelAuftragsPositionService>("OffeneArtikelAuftragsPositionImplementation", dienst =>
			{
				// Order 1222 has receipt status 3 and branch 2 of order 1221 is fully received: one
				// position with its ordered quantity.
				OffeneArtikelAuftragsPosition dispo = Assert.Single(dienst.HoleOffeneDispos(_Parameter, _KeyAgru, 1));
				Assert.Equal(new object[] { 1221, (short)1, 1, (byte)1, 10m, 5m, 6m, 0.5m, "A-1221", "L-1221", DateTime.Today.AddDays(3), 0 },
					new object[] { dispo.BestNr, dispo.LfdNr, dispo.KeyFili, dispo.PosRef, dispo.Menge, dispo.EkNetto, dispo.EkBrutto,
						dispo.EkKosten, dispo.EigeneAuftragsNr, dispo.LieferantenAuftragsnummer, dispo.Liefertermin, dispo.KeyVert });

				// Goods receipt: remaining quantities of both orders, by branch and size, with
				// distribution and condition keys.
				var we = dienst.HoleOffeneDisposFuerWareneingang(_Parameter, _KeyAgru, 1, 0);
				Assert.Equal(new[] { 1221, 1222 }, we.Select(p => p.BestNr));
				Assert.Equal(new[] { 6m, 8m }, we.Select(p => p.Menge));
				Assert.Equal(new[] { 41, 0 }, we.Select(p => p.KeyVert));
				Assert.Equal(new[] { 7, 0 }, we.Select(p => p.KeyAkez));
			});
		}

		[Fact]
		public void Wareneingang_fuer_eine_Bestellung_und_Fehler_ohne_Serverparameter()
		{
			_Seede();
			Dienste.Rufe<IOffeneArtikelAuftragsPositionService>("OffeneArtikelAuftragsPositionImplementation", dienst =>
			{
				// A positive order number restricts the result to that order.
				Assert.Equal(1222, Assert.Single(dienst.HoleOffeneDisposFuerWareneingang(_Parameter, _KeyAgru, 1, 1222)).BestNr);
				Assert.Empty(dienst.HoleOffeneDisposFuerWareneingang(_Parameter, _KeyAgru, 2, 1222));

				// Exceptions are not caught: they reach the client as a fault.
				Assert.ThrowsAny<FaultException>(() => dienst.HoleOffeneDispos(null, _KeyAgru, 1));
			});
		}

		/// <summary>
		/// Removes the rows of client 12 and seeds two orders of the variant 12021/1.
		/// </summary>
		private static void _Seede()
		{
			Datenbank.FuehreAus(12, 
				"DELETE FROM bkop WHERE bkop_mandant = 12",
				"DELETE FROM bpar WHERE bpar_mandant = 12",
				"DELETE FROM bpag WHERE bpag_mandant = 12",
				"INSERT INTO bkop (bkop_mandant, bkop_bestnr, bkop_key_lief, bkop_bestart, bkop_bestellt, bkop_ueberm, bkop_statusBEST, bkop_statusWE,"
				+ " bkop_editor, bkop_editdat, bkop_Auftragsnr, bkop_Auftrag_Lief, bkop_vk_update, bkop_vorl_auftrag, bkop_filialauftrag)"
				+ " VALUES (12, 1221, 1, 0, NOW(), 0, 0, 0, 0, NOW(), 'A-1221', 'L-1221', 0, 0, 0), (12, 1222, 1, 0, NOW(), 0, 0, 3, 0, NOW(), 'A-1222', 'L-1222', 0, 0, 0)",
				"INSERT INTO bpar (bpar_mandant, bpar_bestnr, bpar_lfd_nr, bpar_key_agru, bpar_key_aaus, bpar_liefzeit, bpar_status, bpar_statusBEST, bpar_statusWE,"
				+ " bpar_kurs, bpar_editor, bpar_editdat) VALUES (12, 1221, 1, 12021, 1, CURDATE(), 0, 0, 0, 1, 0, NOW()), (12, 1222, 1, 12021, 1, CURDATE(), 0, 0, 3, 1, 0, NOW())",
				"INSERT INTO bpag (bpag_mandant, bpag_bestnr, bpag_lfd_nr, bpag_key_agru, bpag_key_aaus, bpag_key_fili, bpag_pos_ref, bpag_liefzeit,"
				+ " bpag_menge, bpag_eing_menge, bpag_statusWE, bpag_ek, bpag_ek_brutto, bpag_ek_kosten, bpag_key_vert, bpag_key_akez,"
				+ " bpag_key_prlp, bpag_vk_soll_brutto, bpag_vk_soll_netto, bpag_Editdat, bpag_ek_lief) VALUES"
				+ " (12, 1221, 1, 12021, 1, 1, 1, CURDATE() + INTERVAL 3 DAY, 10, 4, 0, 5, 6, 0.5, 41, 7, 0, 0, 0, NOW(), 0),"
				+ " (12, 1221, 1, 12021, 1, 2, 1, CURDATE() + INTERVAL 1 DAY, 5, 5, 0, 5, 6, 0.5, 41, 7, 0, 0, 0, NOW(), 0),"
				+ " (12, 1222, 1, 12021, 1, 1, 2, CURDATE() + INTERVAL 2 DAY, 8, 0, 0, 5, 6, 0.5, NULL, NULL, 0, 0, 0, NOW(), 0)");
		}

	}
}
