using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J14 through the start: PrlpImplementation as the host opens it, called by a WCF client built
	/// from IPrlpService (client 32).
	/// </summary>
	public class PrlpJobTests
	{
		private const byte _Mandant = 32;
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = _Mandant };

		[Fact]
		public void Preislagen_werden_gespeichert_und_gelesen()
		{
			Datenbank.FuehreAus(_Mandant, "DELETE FROM prlp WHERE prlp_mandant = @Mandant");
			Dienste.Rufe<IPrlpService>("PrlpImplementation", dienst =>
			{
				Assert.False(dienst.SpeichereListe(_Parameter, new List<Prlp>
				{
					new Prlp { prlp_mandant = _Mandant, prlp_prlg = "1", prlp_key_prlp = 1, prlp_preis = 19.99m },
					new Prlp { prlp_mandant = _Mandant, prlp_prlg = "1", prlp_key_prlp = 2, prlp_preis = 49.99m },
					new Prlp { prlp_mandant = _Mandant, prlp_prlg = "2", prlp_key_prlp = 1, prlp_preis = 99m }
				}).HatFehler());

				IList<Prlp> gruppe1 = dienst.HoleAlleFuerFilter(_Parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "prlp_prlg", "1"));
				Assert.Equal(new[] { "1:19.99", "2:49.99" }, gruppe1.OrderBy(p => p.prlp_key_prlp).Select(p => p.prlp_key_prlp + ":" + p.prlp_preis.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)));
				Assert.Equal(3, dienst.HoleAlle(_Parameter).Count);

				// A tier position without its tier group is refused by the key check.
				Assert.Throws<FaultException>(() => dienst.Speichere(_Parameter, new Prlp { prlp_mandant = _Mandant, prlp_prlg = " ", prlp_key_prlp = 3, prlp_preis = 1 }));
				Assert.Equal("3", Datenbank.Lese(_Mandant, "SELECT COUNT(*) FROM prlp WHERE prlp_mandant = @Mandant"));
			});
		}
	}
}
