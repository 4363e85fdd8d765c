/*
 * Checks loading of promotion prices for client 32. One test goes through the service against
 * seeded promotion heads (pmak) and positions (pmap). The other calls the implementation directly
 * with a mapper that throws, so the error comes back inside the result instead of as an exception.
 * _Bereite reseeds before each test, so the two tests do not depend on each other's order.
 */
using System;
using System.Data;
using System.Linq;
using ElvoNex.Implementationen.Buchungen;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J06 through the start: AktionspreisImplementation as the host opens it, called by a WCF
	/// client built from IAktionspreisService (client 32).
	/// </summary>
	public class AktionspreisJobTests
	{
		/// <summary>
		/// Client 32 is also used by the price and discount tests. This class only clears pmap,
		/// pmak, agru and grps.
		/// </summary>
		private const byte _Mandant = 32;
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = _Mandant, UserId = "j06" };

		[Fact]
		public void Aktionspreise_werden_geladen()
		{
			_Bereite();
			Dienste.Rufe<IAktionspreisService>("AktionspreisImplementation", dienst =>
			{
				// The expired promotion and the deleted position are left out; sorted by start.
				Ergebnis<System.Collections.ObjectModel.ObservableCollection<Aktionspreis>> ergebnis = dienst.LadeAktionspreise(_Parameter, 3201, 1);
				Assert.True(ergebnis.IstErfolgreich);
				// Promotion 7 is running and yields positions 1 (S, 19.99) and 2 (M, 21.50).
				// Promotion 8 starts in three days and keeps only position 1 (17), because its
				// position 2 is deleted. Promotion 9 has ended. Sizes come from grps through
				// agru_gg 3200 and the position number.
				Assert.Equal(new[] { "7:S:19.9900", "7:M:21.5000", "8:S:17.0000" },
					ergebnis.Wert.Select(a => a.pmak_nummer + ":" + a.grps_groesse + ":" + a.pmap_vk_neu.ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture)));
				Assert.Equal("Sommer", ergebnis.Wert[0].pmak_bez);
				// Promotion 7 lists branches '1,2' in pmak_filialen, yet branch 2 gets nothing.
				// Every pmap row is for branch 1, so the positions decide.
				Assert.Empty(dienst.LadeAktionspreise(_Parameter, 3201, 2).Wert);
			});
		}

		[Fact]
		public void Ein_Fehler_beim_Laden_wird_als_unerwarteter_Fehler_zurueckgegeben()
		{
			_Bereite();
			// Built with the failing mapper and called without a service client, so the error
			// handling of LadeAktionspreise is exercised directly.
			Ergebnis<System.Collections.ObjectModel.ObservableCollection<Aktionspreis>> ergebnis =
				new AktionspreisImplementation(new _FehlerhafterMapper()).LadeAktionspreise(_Parameter, 3201, 1);
			Assert.False(ergebnis.IstErfolgreich);
			// The exception's message is passed on as the error text.
			Assert.Equal("Zeile nicht lesbar", ergebnis.Fehlermeldung);
		}

		/// <summary>
		/// Throws for every row read, so loading fails as soon as the first row is mapped.
		/// </summary>
		private class _FehlerhafterMapper : AktionspreisMapper
		{
			public override Aktionspreis ErzeugeDatenObjektAus(IDataRecord datensatz)
			{
				throw new InvalidOperationException("Zeile nicht lesbar");
			}
		}

		private static void _Bereite()
		{
			// pmap rows carry no client column, so they are found through their pmak heads. This
			// delete must run before the pmak rows are removed, or the subquery would match
			// nothing.
			Datenbank.FuehreAus(_Mandant,
				"DELETE FROM pmap WHERE pmap_key_pmak IN (SELECT pmak_key_pmak FROM pmak WHERE pmak_mandant = @Mandant)",
				"DELETE FROM pmak WHERE pmak_mandant = @Mandant",
				"DELETE FROM agru WHERE agru_mandant = @Mandant",
				"DELETE FROM grps WHERE grps_mandant = @Mandant",
				"INSERT INTO agru (agru_mandant, agru_key_agru, agru_gg, agru_key_lief) VALUES (@Mandant, 3201, 3200, 3299)",
				"INSERT INTO grps (grps_mandant, grps_gg, grps_pos_ref, grps_groesse) VALUES (@Mandant, 3200, 1, 'S'), (@Mandant, 3200, 2, 'M')",
				"INSERT INTO pmak (pmak_mandant, pmak_key_pmak, pmak_nummer, pmak_bez, pmak_von, pmak_bis, pmak_filialen) VALUES "
					+ "(@Mandant, 3201, 7, 'Sommer', NOW() - INTERVAL 2 DAY, NOW() + INTERVAL 5 DAY, '1,2'), "
					+ "(@Mandant, 3202, 8, 'Herbst', NOW() + INTERVAL 3 DAY, NOW() + INTERVAL 9 DAY, '1'), "
					+ "(@Mandant, 3203, 9, 'Vorbei', NOW() - INTERVAL 9 DAY, NOW() - INTERVAL 1 DAY, '1')",
				"INSERT INTO pmap (pmap_key_pmak, pmap_key_fili, pmap_key_agru, pmap_key_aaus, pmap_pos_ref, pmap_vk_neu, pmap_deldat) VALUES "
					+ "(3201, 1, 3201, 1, 1, 19.99, NULL), (3201, 1, 3201, 1, 2, 21.50, NULL), (3202, 1, 3201, 1, 1, 17, NULL), "
					+ "(3202, 1, 3201, 1, 2, 18, NOW()), (3203, 1, 3201, 1, 1, 9, NULL)");
		}
	}
}
