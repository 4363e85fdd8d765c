/*
 * Checks RqbkMapper's save, read, delete and filter behaviour on rqbk records of clients 8 and 9.
 * Saving follows each object's Status: a read returns objects marked Unveraendert, and such an
 * object is written only after its Status becomes Geaendert. Filter lists join criteria with And
 * or Or and act only inside the client passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// The rules of DatenMapper that the request records rest on, through RqbkMapper against the
	/// SQL Server stand-in.
	/// </summary>
	public class DatenMapperTests
	{
		private static readonly ServerParameter _Mandant8 = new ServerParameter { Mandant = 8 };
		private static readonly ServerParameter _Mandant9 = new ServerParameter { Mandant = 9 };

		[Fact]
		public void Speichern_folgt_dem_Status_und_die_zusaetzlichen_Anweisungen_gelten()
		{
			var mapper = new RqbkMapper();
			// A null filter list deletes every rqbk row of client 8, giving the test an empty
			// start.
			mapper.LoescheFuerFilter(_Mandant8, null);

			mapper.Speichere(_Mandant8, new Rqbk { rqbk_mandant = 8, rqbk_amount = 1, Status = ElementStatus.Neu });
			Rqbk gelesen = mapper.HoleAlle(_Mandant8).Single();
			// The additional insert leaves the edit date to the database.
			Assert.True(gelesen.rqbk_editdat > DateTime.Today.AddDays(-1));
			Assert.Equal(ElementStatus.Unveraendert, gelesen.Status);

			gelesen.rqbk_amount = 2;
			// Changing a field without touching Status leaves the object Unveraendert, so this
			// save writes nothing and the stored amount stays 1.
			mapper.Speichere(_Mandant8, gelesen);
			Assert.Equal(1, mapper.HoleEinen(_Mandant8, gelesen).rqbk_amount);

			gelesen.Status = ElementStatus.Geaendert;
			mapper.Speichere(_Mandant8, gelesen);
			Assert.Equal(2, mapper.HoleEinen(_Mandant8, gelesen).rqbk_amount);

			// An object that carries only the key, rather than one read from the mapper, is
			// rejected with ArgumentException and the row stays.
			Assert.Throws<ArgumentException>(() => mapper.Loesche(_Mandant8, new Rqbk { rqbk_key_rqbk = gelesen.rqbk_key_rqbk }));
			Assert.Single(mapper.HoleAlle(_Mandant8));
		}

		[Fact]
		public void Filter_bleiben_im_Mandanten()
		{
			var mapper = new RqbkMapper();
			foreach (ServerParameter parameter in new[] { _Mandant8, _Mandant9 })
			{
				mapper.LoescheFuerFilter(parameter, null);
				for (int menge = 1; menge <= 3; menge++)
				{
					// Each client gets amounts 1, 2 and 3; only amount 3 has a GTIN, so two rows
					// per client have none.
					mapper.Speichere(parameter, new Rqbk { rqbk_mandant = parameter.Mandant, rqbk_amount = menge, rqbk_gtin = menge == 3 ? "4000" : null });
				}
			}

			// SelectIn takes its values as one comma-separated string.
			var inListe = new List<Filterkriterium> { new Filterkriterium { Operator = Operator.SelectIn, Tabellenfeld = "rqbk_amount", Wert = "1, 3" } };
			Assert.Equal(new[] { 1, 3 }, mapper.HoleAlleFuerFilter(_Mandant8, inListe).Select(r => r.rqbk_amount).OrderBy(m => m));
			var ohneGtin = new List<Filterkriterium> { new Filterkriterium { Operator = Operator.IstNull, Tabellenfeld = "rqbk_gtin" } };
			Assert.Equal(2, mapper.HoleAlleFuerFilter(_Mandant8, ohneGtin).Count);

			// The two criteria are joined with Or: amount = 1 or amount > 2 removes 1 and 3 and
			// leaves 2, while client 9 keeps all three rows.
			mapper.LoescheFuerFilter(_Mandant8, new List<Filterkriterium>
			{
				new Filterkriterium { Operator = Operator.Gleich, Tabellenfeld = "rqbk_amount", Wert = 1 },
				new Filterkriterium { Filtertyp = Filtertyp.Oder, Operator = ">", Tabellenfeld = "rqbk_amount", Wert = 2 }
			});
			Assert.Equal(new[] { 2 }, mapper.HoleAlle(_Mandant8).Select(r => r.rqbk_amount));
			Assert.Equal(3, mapper.HoleAlle(_Mandant9).Count);
		}
	}
}
