/*
 * Checks the stock service end to end for client 13. The first test seeds a product group with
 * supplier 1399, a variant with NOS switched on, a NOS list entry and three branches, the third
 * carrying a deletion date. It then saves one stock row per branch through the service and reads
 * back the NOS data, stock sums, branch lists and the min/max position index. Last, it saves one
 * key again to see which columns a repeat save may change. The second test works only on product
 * group 1302, so it never touches the rows the first one builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ElvoNex.GlobaleDefinitionen.Artikelverwaltung;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J03 through the start: AbesImplementation as the host opens it, called by a WCF client
	/// built from IAbesService, against the SQL Server stand-in (client 13).
	/// </summary>
	public class AbesJobTests
	{
		private const byte _Mandant = 13;
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = _Mandant };

		[Fact]
		public void Bestaende_werden_gespeichert_und_ausgewertet()
		{
			// Each table is cleared before the inserts so rows from an earlier run cannot change
			// counts or sums. Branch 3 gets fili_deldat = NOW(), which makes it the deleted
			// branch.
			Datenbank.FuehreAus(_Mandant, 
				"DELETE FROM abes WHERE abes_mandant = @Mandant",
				"DELETE FROM nosl WHERE nosl_mandant = @Mandant",
				"DELETE FROM aaus WHERE aaus_mandant = @Mandant",
				"DELETE FROM agru WHERE agru_mandant = @Mandant",
				"DELETE FROM fili WHERE fili_mandant = @Mandant",
				"INSERT INTO agru (agru_mandant, agru_key_agru, agru_key_lief) VALUES (@Mandant, 1301, 1399)",
				"INSERT INTO aaus (aaus_mandant, aaus_key_agru, aaus_key_aaus, aaus_nos_aktiv) VALUES (@Mandant, 1301, 1, 1)",
				"INSERT INTO nosl (nosl_mandant, nosl_key_agru, nosl_key_aaus, nosl_key_lief, nosl_ohne_startvorgang) VALUES (@Mandant, 1301, 1, 1399, 1)",
				"INSERT INTO fili (fili_mandant, fili_key_fili, fili_fili, fili_deldat, fili_kommissionslager) VALUES "
					+ "(@Mandant, 1, 1, NULL, 0), (@Mandant, 2, 2, NULL, 0), (@Mandant, 3, 3, NOW(), 0)");

			// The delegate receives a client for the named implementation, and every assertion
			// below runs inside it.
			Dienste.Rufe<IAbesService>("AbesImplementation", dienst =>
			{
				// Branch 1 is below its minimum, branch 2 above it, branch 3 is deleted.
				FehlerObjekt fehler = dienst.SpeichereListe(_Parameter, new List<Abes>
				{
					_Abes(1, 1, bestand: 3, transfer: 2, bestellt: 4, eingang: 0),
					_Abes(2, 3, bestand: 10, transfer: 0, bestellt: 0, eingang: 6),
					_Abes(3, 7, bestand: 0, transfer: 0, bestellt: 0, eingang: 0)
				});
				// No error means all three rows were stored, including the one for the deleted
				// branch.
				Assert.False(fehler.HatFehler());

				// Only branch 1 comes back for supplier 1399. Its stock is 3 against a minimum of
				// 5, branch 2 holds 10, and branch 3 is deleted.
				Abes nos = Assert.Single(dienst.HoleAlleNosDaten(_Parameter, 1399));
				Assert.Equal(1, nos.abes_key_fili);
				// This flag comes from the seeded nosl row, where nosl_ohne_startvorgang is 1.
				Assert.True(nos.nosl_ohne_startvorgang);

				// The sums cover all rows of group 1301: stock 3 + 10 + 0 = 13 and transfer 2 + 0
				// + 0 = 2.
				Abes summen = dienst.ErmittleBestandssummenFuer(_Parameter, 1301);
				Assert.Equal(13m, summen.abes_m_bestand);
				Assert.Equal(2m, summen.abes_m_transfer);

				// Branches 1 and 2 have stock rows. The result is sorted because its order is not
				// part of the check.
				Assert.Equal(new[] { 1, 2 }, dienst.ErmittleBereitsDisponierteFilialen(_Parameter, 1301, 1).OrderBy(f => f));
				// Only branch 2 has a nonzero receipt (6), so it is the only one counted as
				// delivered.
				Assert.Equal(new[] { 2 }, dienst.ErmittleBereitsBelieferteFilialen(_Parameter, 1301, 1));

				// The saved positions are 1, 3 and 7, giving min 1 and max 7. Position 7 belongs
				// to the deleted branch 3, so its row still counts here.
				MinMaxIndex index = dienst.ErmittleMinMaxIndex(_Parameter, 1301, 1);
				Assert.Equal((byte)1, index.MinIndex);
				Assert.Equal((byte)7, index.MaxIndex);

				// Saving an existing key again changes only min and max stock, not the quantities.
				Abes neu = _Abes(1, 1, bestand: 99, transfer: 0, bestellt: 0, eingang: 0);
				// Only min and max differ from the stored row's 5 and 20, along with the stock,
				// which is sent as 99.
				neu.abes_min_best = 8;
				neu.abes_max_best = 30;
				Assert.False(dienst.Speichere(_Parameter, neu).HatFehler());
				Abes gelesen = dienst.HoleEinen(_Parameter, neu);
				Assert.Equal(8m, gelesen.abes_min_best);
				Assert.Equal(30m, gelesen.abes_max_best);
				// Stock stays at the 3 from the first save even though 99 was sent.
				Assert.Equal(3m, gelesen.abes_m_bestand);
			});
		}

		[Fact]
		public void Ungueltiger_Schluessel_wird_abgewiesen_und_ohne_Bestand_bleibt_der_Index_leer()
		{
			// Deletes only group 1302, so a refused save and an empty index can both be checked
			// against a clean group.
			Datenbank.FuehreAus(_Mandant, "DELETE FROM abes WHERE abes_mandant = @Mandant AND abes_key_agru = 1302");

			Dienste.Rufe<IAbesService>("AbesImplementation", dienst =>
			{
				// Position 0 is refused by the key check before any statement runs.
				Assert.ThrowsAny<FaultException>(() => dienst.Speichere(_Parameter, _Abes(1, 0, 1, 0, 0, 0, 1302)));

				// With no rows for group 1302, both bounds are null rather than zero. This also
				// shows the refused save wrote nothing.
				MinMaxIndex index = dienst.ErmittleMinMaxIndex(_Parameter, 1302, 1);
				Assert.Null(index.MinIndex);
				Assert.Null(index.MaxIndex);
			});
		}

		/// <summary>
		/// Builds a stock row with variant 1, min 5 and max 20. agru defaults to 1301, and the
		/// second test passes 1302 as its last positional argument.
		/// </summary>
		private static Abes _Abes(int fili, byte posRef, decimal bestand, decimal transfer, decimal bestellt, decimal eingang, int agru = 1301)
		{
			return new Abes
			{
				abes_mandant = _Mandant, abes_key_agru = agru, abes_key_aaus = 1, abes_key_fili = fili, abes_pos_ref = posRef,
				abes_min_best = 5, abes_max_best = 20, abes_m_bestand = bestand, abes_m_transfer = transfer,
				abes_m_bestellt = bestellt, abes_m_eingang = eingang, abes_editdat = DateTime.Now
			};
		}

	}
}
