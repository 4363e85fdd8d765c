using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J05 through the start: AkezImplementation as the host opens it, called by a WCF client built
	/// from IAkezService, against the SQL Server stand-in. The rows written belong to client 31.
	/// </summary>
	public class AkezJobTests
	{
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = 31, Editor = 9 };

		[Fact]
		public void Eine_Zuordnung_wird_angelegt_und_wiedergefunden()
		{
			// Another client keeps a group of four rows under the same key number 1.
			AkekJobTests.Bereite("DELETE FROM akez WHERE akez_mandant = 45",
				"INSERT INTO akez (akez_mandant, akez_key_akez, akez_key_akek, akez_version) VALUES (45, 1, 4501, 0), (45, 1, 4502, 0), (45, 1, 4503, 0), (45, 1, 4504, 0)");
			var konditionen = new List<Akek> { _Kondition(3101, 0), _Kondition(3102, 0) };

			Dienste.Rufe<IAkezService>("AkezImplementation", dienst =>
			{
				Assert.Equal("1", dienst.ErstelleZuordnungenFuerKonditionen(_Parameter, konditionen).EingefuegterSchluessel);
				// The same conditions and versions find key 1 again and draw no key.
				Assert.Equal("1", dienst.ErstelleZuordnungenFuerKonditionen(_Parameter, konditionen).EingefuegterSchluessel);
				// Another version of the second condition is another assignment.
				Assert.Equal("2", dienst.ErstelleZuordnungenFuerKonditionen(_Parameter, new List<Akek> { _Kondition(3101, 0), _Kondition(3102, 1) }).EingefuegterSchluessel);
				Assert.Equal("2", dienst.ErstelleZuordnungenFuerKonditionen(_Parameter, new List<Akek> { _Kondition(3102, 1), _Kondition(3101, 0) }).EingefuegterSchluessel);
				Assert.Equal("0", dienst.ErstelleZuordnungenFuerKonditionen(_Parameter, new List<Akek>()).EingefuegterSchluessel);
			});
			Assert.Equal("1:3101:0,1:3102:0,2:3101:0,2:3102:1", Datenbank.Lese(31, "SELECT GROUP_CONCAT(CONCAT(akez_key_akez, ':', akez_key_akek, ':', akez_version) ORDER BY akez_key_akez, akez_key_akek) FROM akez WHERE akez_mandant = 31"));
			Assert.Equal("2", Datenbank.Lese(31, "SELECT schl_wert FROM schluessel WHERE schl_mandant = 31 AND schl_tabelle = 'AKEZ'"));

			// The conditions of assignment 1 as they were (akekh), renumbered after the highest number 2.
			Datenbank.FuehreAus(31, _Historie(3101, 1), _Historie(3102, 2));
			Dienste.Rufe<IAkekService>("AkekImplementation", dienst =>
			{
				List<Akek> zugeordnet = dienst.HoleFuerZuordnungen(_Parameter, new List<int> { 1 });
				Assert.Equal("3101:3:1,3102:4:1", string.Join(",", zugeordnet.Select(k => k.akek_key_akek + ":" + k.akek_lfdnr + ":" + string.Join("/", k.KeyAkez))));
			});
		}

		[Fact]
		public void Konditionen_ohne_Mandant_bekommen_keinen_Schluessel()
		{
			AkekJobTests.Bereite();
			Akek ohneMandant = _Kondition(3101, 0);
			ohneMandant.akek_mandant = 0;

			Dienste.Rufe<IAkezService>("AkezImplementation", dienst =>
			{
				FehlerObjekt fehler = dienst.ErstelleZuordnungenFuerKonditionen(_Parameter, new List<Akek> { ohneMandant });

				Assert.True(fehler.HatFehler());
				Assert.Null(fehler.EingefuegterSchluessel);
			});
			Assert.Equal("0", Datenbank.Lese(31, "SELECT COUNT(*) FROM akez WHERE akez_mandant = 31"));
		}

		private static string _Historie(int keyAkek, int lfdNr)
		{
			return "INSERT INTO akekh (akek_mandant, akek_key_akek, akek_key_lief, akek_version, akek_aktiv, akek_additiv, akek_lfdNr, akek_key_raba, akek_rabatt, akek_editor, akek_editdat, akek_anlageeditor, akek_anlagedatum, akek_anfang, akek_buchungsrabatt) "
			     + "VALUES (31, " + keyAkek + ", 3101, 0, 1, 1, " + lfdNr + ", 5, 10, 9, NOW(), 9, NOW(), 0, 0)";
		}

		private static Akek _Kondition(int keyAkek, int version)
		{
			return new Akek { akek_mandant = 31, akek_key_akek = keyAkek, akek_key_lief = 3101, akek_version = version, Status = ElementStatus.Geladen };
		}
	}
}
