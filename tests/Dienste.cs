using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using ElvoNex.Host;
using Xunit;

// Every test class opens the services on the one port of the config file, so they run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElvoNex.Tests
{
	/// <summary>
	/// Opens the services as the host does and calls one of them through a WCF client built from
	/// its contract.
	/// </summary>
	public static class Dienste
	{
		public static void Rufe<TVertrag>(string klasse, Action<TVertrag> test)
		{
			string port = ConfigurationManager.AppSettings["Port"];
			IList<ServiceHost> hosts = Programm.OeffneDienste(port);
			var fabrik = new ChannelFactory<TVertrag>(new BasicHttpBinding(), "http://127.0.0.1:" + port + "/" + klasse);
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
	}
}
