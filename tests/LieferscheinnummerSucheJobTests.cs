/*
 * Tests the delivery-note number search through its service client on client 13: the constructor
 * rebuilds two suppliers, two delivery-note heads and three positions, and each fact searches by
 * wildcard pattern, supplier key and hit count. xUnit builds a new test-class instance for each
 * fact, so every fact starts from the same rows whatever ran before.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J13 through the start: LieferscheinnummerSucheImplementation as the host opens it, called by
	/// a WCF client built from ILieferscheinnummerSucheService, against the SQL Server stand-in
	/// (client 13).
	/// </summary>
	public class LieferscheinnummerSucheJobTests
	{
		private const byte _Mandant = 13;
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = _Mandant };

		/// <summary>
		/// Deleting before inserting lets the rows be rebuilt on every run without duplicate keys.
		/// </summary>
		public LieferscheinnummerSucheJobTests()
		{
			// Note 1321 has two positions with the same delivery-note number.
			Datenbank.FuehreAus(_Mandant, 
				"DELETE FROM dadp WHERE dadp_mandant = @Mandant AND dadp_key_dadk IN (1321, 1322)",
				"DELETE FROM dadk WHERE dadk_mandant = @Mandant AND dadk_key_dadk IN (1321, 1322)",
				"DELETE FROM lief WHERE lief_mandant = @Mandant AND lief_key_lief IN (1321, 1322)",
				"INSERT INTO lief (lief_mandant, lief_key_lief, lief_kurz) VALUES (@Mandant, 1321, 'Lief C'), (@Mandant, 1322, 'Lief D')",
				"INSERT INTO dadk (dadk_mandant, dadk_key_dadk, dadk_key_lief) VALUES (@Mandant, 1321, 1321), (@Mandant, 1322, 1322)",
				"INSERT INTO dadp (dadp_mandant, dadp_key_dadk, dadp_lieferscheinnummer, dadp_referenznummer, dadp_paketnummer) VALUES "
					+ "(@Mandant, 1321, 'LS-J13-1', 'REF-1', 'PK-1'), (@Mandant, 1321, 'LS-J13-1', 'REF-2', NULL), "
					+ "(@Mandant, 1322, 'LS-J13-2', 'REF-J13-9', 'PK-J13-9')");
		}

		[Fact]
		public void Lieferscheinnummern_werden_mit_und_ohne_Lieferant_gefunden()
		{
			Dienste.Rufe<ILieferscheinnummerSucheService>("LieferscheinnummerSucheImplementation", dienst =>
			{
				// Count 0 still returns both numbers, and the two positions of note 1321 give one
				// hit, not two. The result is sorted here because the service's order is not part
				// of the check.
				List<Lieferscheinnummer> alle = dienst.ErmittleLieferscheinnummern(_Parameter, "LS-J13-*", null, 0).OrderBy(l => l.Nummer).ToList();
				Assert.Equal(new[] { "LS-J13-1", "LS-J13-2" }, alle.Select(l => l.Nummer));
				Assert.Equal(new[] { "Lief C", "Lief D" }, alle.Select(l => l.Lieferantenbezeichnung));

				// '?' stands for one character, and supplier 1322 leaves only note 1322's number,
				// whose head and supplier keys come back with it.
				Lieferscheinnummer eine = Assert.Single(dienst.ErmittleLieferscheinnummern(_Parameter, "LS-J13-?", 1322, 10));
				Assert.Equal(1322, eine.KeyDadk);
				Assert.Equal(1322, eine.KeyLief);

				// Reference and parcel numbers are searched as well; the count limits the hits.
				Assert.Equal("LS-J13-2", Assert.Single(dienst.ErmittleLieferscheinnummern(_Parameter, "REF-J13-*", null, 10)).Nummer);
				Assert.Equal("LS-J13-2", Assert.Single(dienst.ErmittleLieferscheinnummern(_Parameter, "PK-J13-9", null, 10)).Nummer);
				// Two numbers match the pattern, and a count of 1 returns only one of them.
				Assert.Single(dienst.ErmittleLieferscheinnummern(_Parameter, "LS-J13-*", null, 1));
			});
		}

		[Fact]
		public void Fehlender_Suchtext_oder_Serverparameter_gibt_eine_leere_Liste()
		{
			Dienste.Rufe<ILieferscheinnummerSucheService>("LieferscheinnummerSucheImplementation", dienst =>
			{
				// A null or empty search text and a null server parameter each give an empty list
				// rather than a fault, with or without a supplier key.
				Assert.Empty(dienst.ErmittleLieferscheinnummern(_Parameter, null, null, 10));
				Assert.Empty(dienst.ErmittleLieferscheinnummern(_Parameter, string.Empty, 1321, 10));
				Assert.Empty(dienst.ErmittleLieferscheinnummern(null, "LS-J13-*", null, 10));
			});
		}

	}
}
