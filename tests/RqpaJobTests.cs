/*
 * Opens the program's service hosts on the configured port and calls the rqpa service over a basic
 * HTTP channel. It takes one pair of records for client 7 through save, read, update and delete.
 * The hosts and the channel factory are created by this test and torn down in the finally block,
 * so the port is free again for the next test that opens hosts.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using ElvoNex.Host;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J01 through the start: RqpaImplementation as the host opens it, called by a WCF client
	/// built from IRqpaService, against the SQL Server stand-in.
	/// </summary>
	public class RqpaJobTests
	{
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = 7 };

		[Fact]
		public void Anfragen_werden_gespeichert_gelesen_geaendert_und_geloescht()
		{
			string port = ConfigurationManager.AppSettings["Port"];
			IList<ServiceHost> hosts = Programm.OeffneDienste(port);
			var fabrik = new ChannelFactory<IRqpaService>(new BasicHttpBinding(),
				"http://127.0.0.1:" + port + "/RqpaImplementation");
			try
			{
				IRqpaService dienst = fabrik.CreateChannel();
				// An empty filter list clears client 7, and the later check for exactly anna and
				// bert depends on that.
				dienst.LoescheFuerFilter(_Parameter, new List<Filterkriterium>());

				FehlerObjekt fehler = dienst.SpeichereListe(_Parameter, new List<Rqpa>
				{
					new Rqpa { rqpa_mandant = 7, rqpa_amount = 5, rqpa_user = "anna", rqpa_editdat = DateTime.Today },
					new Rqpa { rqpa_mandant = 7, rqpa_amount = 9, rqpa_user = "bert", rqpa_editdat = DateTime.Today }
				});
				Assert.False(fehler.HatFehler());

				List<Rqpa> gelesen = dienst.HoleAlle(_Parameter).OrderBy(r => r.rqpa_amount).ToList();
				Assert.Equal(new[] { "anna", "bert" }, gelesen.Select(r => r.rqpa_user));
				// Both records went in with no key, so distinct keys here show they were assigned
				// when saving.
				Assert.NotEqual(gelesen[0].rqpa_key_rqpa, gelesen[1].rqpa_key_rqpa);
				Assert.Null(gelesen[0].rqpa_customerno);

				Rqpa anna = gelesen[0];
				anna.rqpa_erfolgreich_gebucht = true;
				anna.rqpa_error = "keine";
				Assert.False(dienst.Speichere(_Parameter, anna).HatFehler());
				// The record is read back with the key it got on saving, so the changed flag and
				// error text prove the update was stored.
				Rqpa geaendert = dienst.HoleEinen(_Parameter, anna);
				Assert.True(geaendert.rqpa_erfolgreich_gebucht);
				Assert.Equal("keine", geaendert.rqpa_error);

				dienst.Loesche(_Parameter, anna);
				Assert.Equal(new[] { "bert" }, dienst.HoleAlle(_Parameter).Select(r => r.rqpa_user));

				// A record of client 0 is refused before any statement runs.
				Assert.ThrowsAny<FaultException>(() => dienst.Speichere(_Parameter, new Rqpa { rqpa_amount = 1 }));
				Assert.Single(dienst.HoleAlle(_Parameter));
			}
			finally
			{
				// Abort ends the factory without a graceful close, which could throw on a faulted
				// channel. The hosts are then closed one by one.
				fabrik.Abort();
				foreach (ServiceHost host in hosts)
				{
					host.Close();
				}
			}
		}
	}
}
