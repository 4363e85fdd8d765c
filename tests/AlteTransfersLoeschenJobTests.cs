/*
 * Runs the old-transfer deletion task two ways, through the host's Main with the task name and
 * through its factory. Each run is counted by journal entries of the stored procedure it calls.
 * The second test swaps in an executor whose booking result carries an error, to check that the
 * task then reports no success.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.Buchungen;
using ElvoNex.Host;
using ElvoNex.Implementationen.Buchungen.Bucher;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J47 through the start: the host started with the task's name runs the task once.
	/// </summary>
	public class AlteTransfersLoeschenJobTests
	{
		private static int _Aufrufe()
		{
			// The journal is never cleared here, so the tests compare counts before and after
			// instead of expecting fixed numbers.
			return Datenbank.Journal("ipos_buch_altetransfersloeschen").Count;
		}

		[Fact]
		public void Der_Host_loescht_alte_Transfers_einmal_je_Start_mit_dem_Namen_der_Aufgabe()
		{
			int vorher = _Aufrufe();
			// Each Main call with the task name adds exactly one journal entry, so two calls raise
			// the count by 2.
			Programm.Main(new[] { "AlteTransfersLoeschenAlle" });
			Programm.Main(new[] { "AlteTransfersLoeschenAlle" });
			Assert.Equal(vorher + 2, _Aufrufe());

			// The factory builds the same task for a direct call with client 35, adding a third
			// entry.
			var ausfuehrer = new AlteTransfersLoeschenFabrik().Erzeuge<ITaskAusfuehrer>(Tasks.AlteTransfersLoeschenAlle);
			ausfuehrer.FuehreAus(new Task(), new ServerParameter { Mandant = 35, UserId = "task" });
			Assert.True(ausfuehrer.ExportErfolgreich);
			Assert.Equal(vorher + 3, _Aufrufe());
		}

		[Fact]
		public void Ein_Fehler_beim_Loeschen_meldet_keinen_Erfolg()
		{
			var ausfuehrer = new AusfuehrerMitFehler();
			ausfuehrer.FuehreAus(new Task(), new ServerParameter { Mandant = 35, UserId = "task" });
			Assert.False(ausfuehrer.ExportErfolgreich);
		}

		/// <summary>
		/// The class serves as its own stored-procedure executor, so the task calls Execute below
		/// instead of touching the database.
		/// </summary>
		private class AusfuehrerMitFehler : AlteTransfersLoeschenTaskAusfuehrer, ISpAusfuehrer<IBuchungsparameterAlteTransfersLoeschen, Buchungsergebnis>
		{
			protected override ISpAusfuehrer<IBuchungsparameterAlteTransfersLoeschen, Buchungsergebnis> _HoleSpAusfuehrer()
			{
				return this;
			}

			/// <summary>
			/// Nothing needs setting up because Execute never uses the database.
			/// </summary>
			public void InitialisiereAusfuehrer(IDbZugriff dbZugriff)
			{
			}

			public Buchungsergebnis Execute(ServerParameter serverParameter, IBuchungsparameterAlteTransfersLoeschen parameter)
			{
				var ergebnis = new Buchungsergebnis();
				// One booking error is enough for the task to report ExportErfolgreich as false.
				ergebnis.Buchungsfehler.Add("Transfers gesperrt");
				return ergebnis;
			}
		}
	}
}
