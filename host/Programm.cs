using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using ElvoNex.Implementationen.Buchungen;
using ElvoNex.Implementationen.Buchungen.WebService.Implementationen;
using Implementationen;

namespace ElvoNex.Host
{
	/// <summary>
	/// The start: opens one WCF ServiceHost with BasicHttpBinding for each service class at
	/// http://127.0.0.1:Port/ClassName, prints each address and runs until it is stopped.
	/// </summary>
	public static class Programm
	{
		public static readonly Type[] Dienste =
		{
			typeof(AbesImplementation),
			typeof(AbgangFuerKundenretoureImplementation),
			typeof(AuftragsnummerSucheImplementation),
			typeof(AuswahlRuecknahmeImplementation),
			typeof(BkopImplementation),
			typeof(BpagImplementation),
			typeof(BparImplementation),
			typeof(BuchungDispoEkKonditionenImplementation),
			typeof(DispoMinusImplementation),
			typeof(DispoPlusImplementation),
			typeof(DispoVerteilungImplementation),
			typeof(LieferscheinnummerSucheImplementation),
			typeof(OffeneArtikelAuftragsPositionImplementation),
			typeof(RqbkImplementation),
			typeof(RqfvImplementation),
			typeof(RqpaImplementation),
			typeof(RqteImplementation),
			typeof(RqtsImplementation),
			typeof(RqvkImplementation),
			typeof(RqweImplementation),
			typeof(RuecknahmeImplementation),
			typeof(TrbeImplementation),
			typeof(VerkaufImplementation),
			typeof(WabeImplementation),
			typeof(WabeWePositionImplementation),
			typeof(ZugangFuerRetoureImplementation)
		};

		public static void Main(string[] args)
		{
			IList<ServiceHost> hosts = OeffneDienste(ConfigurationManager.AppSettings["Port"]);
			foreach (ServiceHost host in hosts)
			{
				Console.WriteLine(host.BaseAddresses[0]);
			}
			Console.WriteLine("Running; stop with Ctrl+C.");
			Thread.Sleep(Timeout.Infinite);
		}

		public static IList<ServiceHost> OeffneDienste(string port)
		{
			var hosts = new List<ServiceHost>();
			foreach (Type dienst in Dienste)
			{
				var host = new ServiceHost(dienst, new Uri("http://127.0.0.1:" + port + "/" + dienst.Name));
				host.AddServiceEndpoint(_ErmittleVertrag(dienst), new BasicHttpBinding(), string.Empty);
				host.Open();
				hosts.Add(host);
			}
			return hosts;
		}

		/// <summary>
		/// The service contract of the class that no other contract of the class extends.
		/// </summary>
		private static Type _ErmittleVertrag(Type dienst)
		{
			Type[] vertraege = dienst.GetInterfaces()
				.Where(i => i.IsDefined(typeof(ServiceContractAttribute), false)).ToArray();
			return vertraege.Single(v => !vertraege.Any(andere => andere != v && v.IsAssignableFrom(andere)));
		}
	}
}
