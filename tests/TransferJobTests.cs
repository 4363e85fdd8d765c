/*
 * Covers transfer stock, goods-movement rows and commission-warehouse receipt positions for client
 * 14, with each fact first clearing and filling the tables it reads. The services are reached
 * through Dienste.Rufe, while the rows are written directly with SQL, so each fact's expected
 * values trace back to its own inserts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J15-J17 through the host: transfer stock, goods-movement rows and the commission
	/// warehouse's receipt lines, against the SQL Server stand-in.
	/// </summary>
	public class TransferJobTests
	{
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = 14, UserId = "test" };

		[Fact]
		public void Transferbestand_kommt_fuer_Artikel_und_Filialen_aeltester_zuerst()
		{
			Datenbank.FuehreAus(14, "DELETE FROM trbe WHERE trbe_mandant = 14");
			// Three stock rows for article 501. The third differs from the others in its fifth
			// value, 9 instead of the requested 4, and must stay out of the result.
			Datenbank.FuehreAus(14, @"INSERT INTO trbe VALUES (14, 501, 2, 3, 4, 7, 5, '2026-03-02', 90),
				(14, 501, 2, 3, 4, 7, 3, '2026-03-01', 91), (14, 501, 2, 3, 9, 7, 8, '2026-03-01', 92)");
			Dienste.Rufe<ITrbeService>("TrbeImplementation", dienst =>
			{
				IList<Trbe> bestand = dienst.HoleTransferbestandFuer(_Parameter,
					new TsfArtikel { KeyAgru = 501, KeyAaus = 2, PosRef = 7, KeyFiliVon = 3, KeyFiliAn = 4 });
				// Booking 91 has the earlier booking date, so it comes first with its 3 units,
				// followed by 90.
				Assert.Equal(new[] { 91, 90 }, bestand.Select(t => t.trbe_t_bkor_nummer));
				Assert.Equal(3m, bestand[0].trbe_menge);

				// No stock, and a failing call, both give an empty list.
				Assert.Empty(dienst.HoleTransferbestandFuer(_Parameter, new TsfArtikel { KeyAgru = 502 }));
				Assert.Empty(dienst.HoleTransferbestandFuer(_Parameter, null));
			});
		}

		[Fact]
		public void Warenbewegungen_werden_gespeichert_gelesen_und_geloescht()
		{
			Dienste.Rufe<IWabeService>("WabeImplementation", dienst =>
			{
				dienst.LoescheFuerFilter(_Parameter, new List<Filterkriterium>());
				Assert.False(dienst.SpeichereListe(_Parameter, new List<Wabe>
				{
					new Wabe { wabe_mandant = 14, wabe_pcname = "PC1", wabe_referenz = "4.0.0.7.1", wabe_an_key_fili = 4, wabe_pos_ref = 7, wabe_menge = 2 },
					new Wabe { wabe_mandant = 14, wabe_pcname = "PC1", wabe_referenz = "5.0.0.7.2", wabe_an_key_fili = 5, wabe_pos_ref = 7, wabe_menge = 1 }
				}).HatFehler());

				// The lookup is given only client, PC name and reference, and finds the first row
				// with its quantity 2.
				Wabe erste = dienst.HoleEinen(_Parameter, new Wabe { wabe_mandant = 14, wabe_pcname = "PC1", wabe_referenz = "4.0.0.7.1" });
				Assert.Equal(2m, erste.wabe_menge);
				erste.wabe_buchung_ok = true;
				dienst.Speichere(_Parameter, erste);
				Assert.True(dienst.HoleEinen(_Parameter, erste).wabe_buchung_ok);

				dienst.Loesche(_Parameter, erste);
				// After the first row is deleted only the second reference is left, which also
				// shows that the opening clear-out with an empty filter list emptied the table.
				Assert.Equal(new[] { "5.0.0.7.2" }, dienst.HoleAlle(_Parameter).Select(w => w.wabe_referenz));

				// A row without a PC name is refused before any statement runs.
				Assert.ThrowsAny<Exception>(() => dienst.Speichere(_Parameter, new Wabe { wabe_mandant = 14, wabe_referenz = "x" }));
			});
		}

		[Fact]
		public void We_Positionen_kommen_nur_aus_Kommissionslagern()
		{
			// Every table this fact fills is cleared for client 14 first, so only the rows
			// inserted below can be found.
			foreach (string tabelle in new[] { "bebw", "agru", "grps", "wkop", "wpar", "wpag", "fili" })
			{
				Datenbank.FuehreAus(14, "DELETE FROM " + tabelle + " WHERE " + tabelle + "_mandant = 14");
			}
			// Two receipt rows for the same article and position: 6 units into branch 8 and 4 into
			// branch 9. The fili rows below mark only branch 8 as a commission warehouse.
			Datenbank.FuehreAus(14, @"INSERT INTO bebw (bebw_mandant, bebw_nummer, bebw_key_wkop, bebw_key_wpar, bebw_key_wpag, bebw_key_fili,
				bebw_key_agru, bebw_key_aaus, bebw_pos_ref, bebw_menge) VALUES (14, 1, 20, 1, 300, 8, 501, 2, 7, 6), (14, 2, 20, 1, 300, 9, 501, 2, 7, 4)");
			Datenbank.FuehreAus(14, "INSERT INTO agru (agru_mandant, agru_key_agru, agru_gg, agru_key_lief) VALUES (14, 501, 3, 1)");
			Datenbank.FuehreAus(14, "INSERT INTO grps (grps_mandant, grps_gg, grps_pos_ref, grps_groesse) VALUES (14, 3, 7, 'XL')");
			Datenbank.FuehreAus(14, "INSERT INTO wkop (wkop_mandant, wkop_key_wkop, wkop_lieferschein_lief) VALUES (14, 20, 'LS-77')");
			Datenbank.FuehreAus(14, "INSERT INTO wpar (wpar_mandant, wpar_key_wkop, wpar_key_wpar) VALUES (14, 20, 1)");
			Datenbank.FuehreAus(14, "INSERT INTO wpag (wpag_mandant, wpag_key_wkop, wpag_key_wpar, wpag_key_wpag, wpag_key_vert) VALUES (14, 20, 1, 300, 5)");
			Datenbank.FuehreAus(14, @"INSERT INTO fili (fili_mandant, fili_key_fili, fili_fili, fili_kommissionslager) VALUES (14, 8, 8, 1), (14, 9, 9, 0)");
			Dienste.Rufe<IWabeWePositionService>("WabeWePositionImplementation", dienst =>
			{
				// Single shows the branch-9 row is left out. The size, delivery-note number and
				// distribution key come from the grid, receipt head and receipt group rows
				// inserted above.
				WabeWePosition position = dienst.HoleAlle(_Parameter).Single();
				Assert.Equal(1, position.BebwNr);
				Assert.Equal("XL", position.Groesse);
				Assert.Equal("LS-77", position.LieferscheinNr);
				Assert.Equal(6, position.Menge);
				Assert.Equal(5, position.KeyVert);
			});
		}
	}
}
