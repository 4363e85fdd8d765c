/*
 * Calls RqbkImplementation directly, without a host. It checks that a list save is all or nothing,
 * and that an implementation bound to a caller's transaction leaves commit or rollback to the
 * FehlerObjekt the caller returns.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// Saving in a session of its own, and in the caller's transaction, whose FehlerObjekt decides
	/// between commit and rollback.
	/// </summary>
	public class TransaktionTests
	{
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = 10 };

		[Fact]
		public void Eine_Liste_wird_ganz_oder_gar_nicht_gespeichert()
		{
			var dienst = new RqbkImplementation();
			dienst.LoescheFuerFilter(_Parameter, null);

			// The second record has client 0 and raises ArgumentException. The empty table
			// afterwards shows the first record was not kept either.
			Assert.Throws<ArgumentException>(() => dienst.SpeichereListe(_Parameter, new List<Rqbk>
			{
				new Rqbk { rqbk_mandant = 10, rqbk_amount = 1 },
				new Rqbk { rqbk_mandant = 0, rqbk_amount = 2 }
			}));
			Assert.Empty(dienst.HoleAlle(_Parameter));

			// Two runs each save one record: the run returning an error is rolled back, and the
			// one returning an empty FehlerObjekt commits, leaving exactly one row.
			foreach (FehlerObjekt ergebnis in new[] { new FehlerObjekt("abgelehnt"), new FehlerObjekt() })
			{
				new DbSessionFactory().CreateSession().FuehreInTransaktionAus(dbZugriff =>
				{
					var gebunden = new RqbkImplementation();
					gebunden.InitialisiereImplementation(dbZugriff);
					gebunden.Speichere(_Parameter, new Rqbk { rqbk_mandant = 10, rqbk_amount = 3 });
					return ergebnis;
				});
			}
			Assert.Single(dienst.HoleAlle(_Parameter));
		}
	}
}
