/*
 * Checks the search for own and supplier order numbers, with '*' and '?' patterns, an optional
 * supplier filter and a hit limit. The constructor reseeds the three orders and two suppliers
 * before each test, since xUnit creates a new instance per test. Only the rows with these keys are
 * removed, so other data of client 13 stays.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J12 through the start: AuftragsnummerSucheImplementation as the host opens it, called by a
	/// WCF client built from IAuftragsnummerSucheService, against the SQL Server stand-in (client 13).
	/// </summary>
	public class AuftragsnummerSucheJobTests
	{
		private const byte _Mandant = 13;
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = _Mandant };

		public AuftragsnummerSucheJobTests()
		{
			// Orders 1301 and 1302 are open, 1303 is fully received (statusWE 4).
			Datenbank.FuehreAus(_Mandant, 
				"DELETE FROM bkop WHERE bkop_mandant = @Mandant AND bkop_bestnr IN (1301, 1302, 1303)",
				"DELETE FROM lief WHERE lief_mandant = @Mandant AND lief_key_lief IN (1311, 1312)",
				"INSERT INTO lief (lief_mandant, lief_key_lief, lief_kurz) VALUES (@Mandant, 1311, 'Lief A'), (@Mandant, 1312, 'Lief B')",
				"INSERT INTO bkop (bkop_mandant, bkop_bestnr, bkop_key_lief, bkop_bestart, bkop_bestellt, bkop_ueberm, bkop_statusBEST, bkop_statusWE, "
					+ "bkop_Auftragsnr, bkop_Auftrag_Lief, bkop_editor, bkop_editdat, bkop_vk_update, bkop_vorl_auftrag, bkop_filialauftrag) VALUES "
					+ "(@Mandant, 1301, 1311, 0, NOW(), 0, 0, 0, 'J12-A1', 'X-100', 1, NOW(), 0, 0, 0), "
					+ "(@Mandant, 1302, 1312, 0, NOW(), 0, 0, 3, 'J12-A2', 'X-200', 1, NOW(), 0, 0, 0), "
					+ "(@Mandant, 1303, 1311, 0, NOW(), 0, 0, 4, 'J12-A3', 'X-300', 1, NOW(), 0, 0, 0)");
		}

		[Fact]
		public void Eigene_und_fremde_Auftragsnummern_werden_gefunden()
		{
			Dienste.Rufe<IAuftragsnummerSucheService>("AuftragsnummerSucheImplementation", dienst =>
			{
				// "J12-A*" matches all three orders, but 1303 is fully received and drops out.
				// Supplier names come from lief_kurz.
				List<Auftragsnummer> eigene = dienst.ErmittleEigeneAuftragsnummern(_Parameter, "J12-A*", null, 10).OrderBy(a => a.Bestellnummer).ToList();
				Assert.Equal(new[] { "J12-A1", "J12-A2" }, eigene.Select(a => a.EigeneAuftragsnummer));
				Assert.Equal(new[] { "Lief A", "Lief B" }, eigene.Select(a => a.Lieferantenbezeichnung));
				Assert.Equal("X-100", eigene[0].FremdAuftragsnummer);
				// Supplier 1311 also owns 1303, but only the open 1301 is returned.
				Assert.Equal(new[] { 1301 }, dienst.ErmittleEigeneAuftragsnummern(_Parameter, "J12-A*", 1311, 10).Select(a => a.Bestellnummer));

				// '?' stands for one character, so X-100, X-200 and X-300 match, and 1303 again
				// drops out as received.
				Assert.Equal(new[] { 1301, 1302 }, dienst.ErmittleFremdAuftragsnummern(_Parameter, "X-?00", null, 10).Select(a => a.Bestellnummer).OrderBy(n => n));
				// Limited to supplier 1312, only order 1302 remains. Its own order number and
				// supplier key come back with it.
				Auftragsnummer fremd = Assert.Single(dienst.ErmittleFremdAuftragsnummern(_Parameter, "X-*", 1312, 10));
				Assert.Equal("J12-A2", fremd.EigeneAuftragsnummer);
				Assert.Equal(1312, fremd.KeyLief);
			});
		}

		[Fact]
		public void Anzahl_begrenzt_die_Treffer_und_null_oder_weniger_heisst_50()
		{
			Dienste.Rufe<IAuftragsnummerSucheService>("AuftragsnummerSucheImplementation", dienst =>
			{
				// With a limit of 1, only one of the two open orders is returned.
				Assert.Single(dienst.ErmittleEigeneAuftragsnummern(_Parameter, "J12-A*", null, 1));
				// Both 0 and -5 fall back to the larger default, so both open orders come back.
				Assert.Equal(2, dienst.ErmittleEigeneAuftragsnummern(_Parameter, "J12-A*", null, 0).Count);
				Assert.Equal(2, dienst.ErmittleFremdAuftragsnummern(_Parameter, "X-*", null, -5).Count);
				// A missing search text is refused.
				Assert.ThrowsAny<FaultException>(() => dienst.ErmittleEigeneAuftragsnummern(_Parameter, null, null, 10));
			});
		}

	}
}
