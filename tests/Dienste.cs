using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using ElvoNex.Host;
using ElvoNex.Implementationen.Buchungen;
using GlobaleDefinitionen;
using Xunit;

// Every test class opens the services on the one port of the config file, so they run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElvoNex.Tests
{
	/// <summary>
	/// Opens the services as the host does and calls one of them through a WCF client built from
	/// its contract; books in-process bookings through the processor as the larger program does.
	/// </summary>
	public static class Dienste
	{
		public static void Rufe<TVertrag>(string klasse, Action<TVertrag> test)
		{
			string port = ConfigurationManager.AppSettings["Port"];
			IList<ServiceHost> hosts = Programm.OeffneDienste(port);
			Type dienst = Programm.Dienste.Single(d => d.Name == klasse);
			var fabrik = new ChannelFactory<TVertrag>(Programm.Bindung(dienst), Programm.Adresse(dienst, port));
			try
			{
				test(fabrik.CreateChannel());
			}
			finally
			{
				fabrik.Abort();
				foreach (ServiceHost host in hosts)
				{
					host.Close();
				}
			}
		}

		/// <summary>
		/// Books as the larger program does: the processor bound to an open transaction, which is
		/// committed whatever the bookings report, or rolled back as by a caller that gives up.
		/// </summary>
		public static FehlerObjekt BucheGebunden(Buchungsverarbeiter verarbeiter, IList<IBuchung> buchungen, bool zurueckrollen = false)
		{
			var fehler = new FehlerObjekt();
			new DbSession().FuehreInTransaktionAus(dbZugriff =>
			{
				verarbeiter.InitialisiereVerarbeiter(dbZugriff);
				verarbeiter.Buche(buchungen, fehler);
				return zurueckrollen ? new FehlerObjekt("Abbruch des Aufrufers") : new FehlerObjekt();
			});
			return fehler;
		}
	}
}
