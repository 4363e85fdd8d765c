using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using ElvoNex.Implementationen.Buchungen;
using ElvoNex.Implementationen.Buchungen.Bucher;
using ElvoNex.Implementationen.Buchungen.WebService.Implementationen;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Host
{
	/// <summary>
	/// Opens one WCF ServiceHost with BasicHttpBinding for each service class at
	/// http://127.0.0.1:Port/ClassName, prints each address and runs until it is stopped. A service
	/// whose instance keeps what a client reads in a later call has a session instead.
	/// </summary>
	public static class Programm
	{
		public static readonly Type[] Dienste =
		{
			typeof(AbesImplementation),
			typeof(AbgangFuerKundenretoureImplementation),
			typeof(AkekImplementation),
			typeof(AkezImplementation),
			typeof(AktionspreisImplementation),
			typeof(ArtikelpreiseImplementation),
			typeof(AuftragsnummerSucheImplementation),
			typeof(AuswahlRuecknahmeImplementation),
			typeof(BkopImplementation),
			typeof(BpagImplementation),
			typeof(BparImplementation),
			typeof(BuchungDispoEkKonditionenImplementation),
			typeof(DispoMinusImplementation),
			typeof(DispoPlusImplementation),
			typeof(DispoVerteilungImplementation),
			typeof(FilialverschiebungImplementation),
			typeof(LieferscheinnummerSucheImplementation),
			typeof(OffeneArtikelAuftragsPositionImplementation),
			typeof(PrlpImplementation),
			typeof(RqbkImplementation),
			typeof(RqfvImplementation),
			typeof(RqpaImplementation),
			typeof(RqteImplementation),
			typeof(RqtsImplementation),
			typeof(RqvkImplementation),
			typeof(RqweImplementation),
			typeof(RuecknahmeImplementation),
			typeof(TransfereingangEmpfangStornoUeberTransferImplementation),
			typeof(TransfereingangFilialverschiebungImplementation),
			typeof(TransfereingangImplementation),
			typeof(TransfereingangStornoImplementation),
			typeof(TransferEmpfangFuerRetoureImplementation),
			typeof(TrbeImplementation),
			typeof(TsfEinzelbuchungImplementation),
			typeof(VerkaufImplementation),
			typeof(VerkaufsErfassungImplementation),
			typeof(WabeImplementation),
			typeof(WabeWePositionImplementation),
			typeof(WareneingangImplementation),
			typeof(WareneingangStornoImplementation),
			typeof(ZugangAbgangImplementation),
			typeof(ZugangFuerRetoureImplementation)
		};

		/// <summary>
		/// The services whose contract reads a result later from the instance that booked it
		/// (HoleGebuchteRetourenKeys after Buche): one instance a client channel. BasicHttpBinding
		/// carries no session, so these listen with NetTcpBinding on net.tcp://127.0.0.1:SitzungsPort/ClassName.
		/// </summary>
		public static readonly Type[] DiensteMitSitzung = { typeof(ZugangFuerRetoureImplementation) };

		public static void Main(string[] args)
		{
			if (args.Length > 0)
			{
				_FuehreTaskAus(args[0]);
				return;
			}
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
				var host = new ServiceHost(dienst, new Uri(Adresse(dienst, port)));
				// One instance a call, as BasicHttpBinding has no session (Mono would keep one for all
				// clients); one a client channel where the service has a session.
				host.Description.Behaviors.Find<ServiceBehaviorAttribute>().InstanceContextMode =
					DiensteMitSitzung.Contains(dienst) ? InstanceContextMode.PerSession : InstanceContextMode.PerCall;
				host.AddServiceEndpoint(_ErmittleVertrag(dienst), Bindung(dienst), string.Empty);
				host.Open();
				hosts.Add(host);
			}
			return hosts;
		}

		public static string Adresse(Type dienst, string port)
		{
			return DiensteMitSitzung.Contains(dienst)
				? "net.tcp://127.0.0.1:" + ConfigurationManager.AppSettings["SitzungsPort"] + "/" + dienst.Name
				: "http://127.0.0.1:" + port + "/" + dienst.Name;
		}

		public static Binding Bindung(Type dienst)
		{
			return DiensteMitSitzung.Contains(dienst) ? new NetTcpBinding(SecurityMode.None) : new BasicHttpBinding();
		}

		/// <summary>
		/// Runs the scheduler's task of that name once and prints whether it succeeded; the task
		/// logs its own outcome.
		/// </summary>
		private static void _FuehreTaskAus(string name)
		{
			var task = (Tasks)Enum.Parse(typeof(Tasks), name);
			var ausfuehrer = new AlteTransfersLoeschenFabrik().Erzeuge<ITaskAusfuehrer>(task);
			ausfuehrer.FuehreAus(new Task(), new ServerParameter { UserId = "host" });
			Console.WriteLine(name + ": " + (ausfuehrer.ExportErfolgreich ? "erfolgreich" : "fehlgeschlagen"));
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
