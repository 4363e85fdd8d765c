/*
 * Checks that FehlerObjekt counts only real messages as errors, ignoring a null or empty
 * FehlerObjekt passed to AddRange. It also checks that the messages survive a
 * DataContractSerializer round trip and that ToString joins them with CRLF in the order they were
 * added.
 */
using System.IO;
using System.Runtime.Serialization;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	public class FehlerObjektTests
	{
		[Fact]
		public void Nur_Meldungen_sind_Fehler_und_sie_kommen_ueber_die_Leitung()
		{
			var fehler = new FehlerObjekt();
			fehler.AddRange((FehlerObjekt)null);
			fehler.AddRange(new FehlerObjekt());
			Assert.False(fehler.HatFehler());

			fehler.AddRange(new FehlerObjekt("Schlüssel fehlt"));
			fehler.Add("Menge fehlt");
			Assert.True(fehler.HatFehler());

			var serializer = new DataContractSerializer(typeof(FehlerObjekt));
			var strom = new MemoryStream();
			serializer.WriteObject(strom, fehler);
			strom.Position = 0;
			var empfangen = (FehlerObjekt)serializer.ReadObject(strom);
			Assert.True(empfangen.HatFehler());
			Assert.Equal("Schlüssel fehlt\r\nMenge fehlt", empfangen.ToString());
		}
	}
}
