/*
 * Tests two bookings for stock returns of client 35, each run inside a DbSession transaction whose
 * delegate returns the booking errors. The quantity correction calls its procedure once per
 * position, with client and editor taken from the ServerParameter. The branch-transfer booking
 * gets a table object, calls the transfer procedure with that table's name, and returns one key
 * per booked return line. The constructor removes only client 35's journal rows of these two
 * procedures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Implementationen.Buchungen;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J45 and J46: the return-stock bookings, called in process as the code offers them, bound to
	/// a DbSession transaction (client 35).
	/// </summary>
	public class LagerRetoureJobTests
	{
		private const byte _Mandant = 35;
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = _Mandant, UserId = "retoure", Editor = 7 };

		public LagerRetoureJobTests()
		{
			Datenbank.FuehreAus(_Mandant,
				"DELETE FROM journal WHERE journal_prozedur = 'ipos_buch_mengenkorrekturfuerlagerretoure' AND journal_parameter LIKE 'Mandant=35;%'",
				"DELETE FROM journal WHERE journal_prozedur = 'SWR_Buche_Filialverschiebung_fuer_LagerRetouren' "
					+ "AND (journal_parameter LIKE 'viMandant=35;%' OR journal_parameter LIKE 'Aufruf=%;Mandant=35;%')");
		}

		[Fact]
		public void Mengenkorrektur_bucht_jede_Position_mit_Mandant_und_Editor()
		{
			Ergebnis ergebnis = null;
			new DbSession().FuehreInTransaktionAus(dbZugriff =>
			{
				var bucher = new BucherMengenKorrekturFuerLagerRetoure();
				// InitialisiereBucher hands over the transaction's database access before any
				// Buche.
				bucher.InitialisiereBucher(dbZugriff);
				// The position with quantity 0 is still booked, as the journal check below shows.
				ergebnis = bucher.Buche(_Parameter, new BuchungMengenKorrekturFuerLagerRetoure
				{
					Positionen = new List<BuchungMengenKorrekturFuerLagerRetourePosition>
					{
						new BuchungMengenKorrekturFuerLagerRetourePosition { Menge = 3 },
						new BuchungMengenKorrekturFuerLagerRetourePosition { Menge = 0 }
					}
				});
				// A booking that only lowers quantities is booked as well.
				Assert.True(bucher.Buche(_Parameter, new BuchungMengenKorrekturFuerLagerRetoure
				{
					Positionen = new List<BuchungMengenKorrekturFuerLagerRetourePosition> { new BuchungMengenKorrekturFuerLagerRetourePosition { Menge = -2 } }
				}).IstErfolgreich);
				return ergebnis.Fehler;
			});

			Assert.True(ergebnis.IstErfolgreich);
			// Three entries in call order, each beginning with client 35 and editor 7.
			Assert.Equal(new[] { "Mandant=35;Editor=7;Menge=3", "Mandant=35;Editor=7;Menge=0", "Mandant=35;Editor=7;Menge=-2" },
				Datenbank.Journal("ipos_buch_mengenkorrekturfuerlagerretoure").Where(z => z.StartsWith("Mandant=35;")));
		}

		[Fact]
		public void Mengenkorrektur_ohne_Position_ist_Erfolg_ohne_Buchung()
		{
			var bucher = new BucherMengenKorrekturFuerLagerRetoure();
			// A null booking and an empty position list both succeed without any journal entry;
			// this bucher was never initialised.
			Assert.True(bucher.Buche(_Parameter, null).IstErfolgreich);
			Assert.True(bucher.Buche(_Parameter, new BuchungMengenKorrekturFuerLagerRetoure
			{
				Positionen = new List<BuchungMengenKorrekturFuerLagerRetourePosition>()
			}).IstErfolgreich);
			Assert.Empty(Datenbank.Journal("ipos_buch_mengenkorrekturfuerlagerretoure").Where(z => z.StartsWith("Mandant=35;")));
		}

		[Fact]
		public void Lagerretouren_werden_ueber_eine_eigene_Tabelle_als_Filialverschiebung_gebucht()
		{
			// No sending branch: every branch with stock or transfer stock of the size sends all of it.
			Datenbank.FuehreAus(_Mandant, "DELETE FROM abes WHERE abes_mandant = @Mandant",
				"INSERT INTO abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_key_fili, abes_pos_ref, abes_m_bestand, abes_m_eingang, abes_m_bestellt, abes_m_verkauft, "
					+ "abes_m_reserviert, abes_m_leihgabe, abes_m_transfer, abes_w_verkauft, abes_m_ruecksend, abes_editdat, abes_m_dispo, abes_m_Korrektur) VALUES "
					+ "(@Mandant, 3511, 1, 1, 1, 2, 0, 0, 0, 0, 0, 0, 0, 0, NOW(), 0, 0), (@Mandant, 3511, 1, 2, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, NOW(), 0, 0), "
					+ "(@Mandant, 3511, 1, 4, 2, 4, 0, 0, 0, 0, 0, 1, 0, 0, NOW(), 0, 0), (@Mandant, 3511, 1, 4, 3, 6, 0, 0, 0, 0, 0, 0, 0, 0, NOW(), 0, 0)");
			// The table name comes from this object; the table is dropped after the session, with
			// the brackets trimmed from the name.
			var tabelle = new TabellenErstellerLagerRetourenFilialverschiebung();
			BuchungsergebnisLagerRetourenFilialverschiebung ergebnis = null;
			new DbSession().FuehreInTransaktionAus(dbZugriff =>
			{
				ergebnis = new AusfuehrerLagerRetourenFilialverschiebung(dbZugriff, tabelle).Execute(_Parameter, _Retoure(0));
				return ergebnis.Buchungsfehler;
			});
			Datenbank.FuehreAus(_Mandant, "DROP TABLE IF EXISTS dbo.`" + tabelle.Tabellenname.Trim('[', ']') + "`");

			Assert.False(ergebnis.Buchungsfehler.HatFehler());
			// Seeded stock: branch 1 holds 2 of PosRef 1, branch 2 holds none, and branch 4 holds
			// 4 plus 1 in transfer of PosRef 2 and 6 of PosRef 3. Two lines are booked: branch 1
			// PosRef 1 with 2, and branch 4 PosRef 2 with 4 + 1 = 5. PosRef 3, requested with 0,
			// is not booked.
			Assert.Equal(2, ergebnis.SchluesselRetourenpositionen.Count);
			Assert.Contains("Mandant=35;VonKeyFili=1;AnKeyFili=9;KeyAgru=3511;KeyAaus=1;PosRef=1;Menge=2;",
				Datenbank.Lese(_Mandant, "SELECT journal_parameter FROM journal WHERE journal_id = " + ergebnis.SchluesselRetourenpositionen[0]));
			Assert.Contains("Mandant=35;VonKeyFili=4;AnKeyFili=9;KeyAgru=3511;KeyAaus=1;PosRef=2;Menge=5;",
				Datenbank.Lese(_Mandant, "SELECT journal_parameter FROM journal WHERE journal_id = " + ergebnis.SchluesselRetourenpositionen[1]));
			string aufruf = Datenbank.Journal("SWR_Buche_Filialverschiebung_fuer_LagerRetouren").Single(z => z.StartsWith("viMandant=35;"));
			// The transfer procedure receives the table's name with its brackets, the editor and
			// the supplier.
			Assert.Contains("viEditor=7;vcTableName=" + tabelle.Tabellenname + ";viKeyLief=3599;", aufruf);
			Assert.Contains("vlIstRetoure=1", aufruf);
		}

		[Fact]
		public void Lagerretouren_ohne_Parameter_werden_abgewiesen()
		{
			// Execute without booking parameters throws ArgumentNullException.
			Assert.Throws<ArgumentNullException>(() => new AusfuehrerLagerRetourenFilialverschiebung().Execute(_Parameter, null));
		}

		/// <summary>
		/// Three requested lines, the last with quantity 0; passing 0 for vonKeyFili leaves the
		/// sending branch open.
		/// </summary>
		private static BuchungsparameterLagerRetourenFilialverschiebung _Retoure(int vonKeyFili)
		{
			return new BuchungsparameterLagerRetourenFilialverschiebung
			{
				Mandant = _Mandant, Editor = 7, KeyLief = 3599, Bemerkung = "Retoure", IstRetoure = true, WeDatum = DateTime.Today,
				Anlagedatum = DateTime.Today, Erledigungsdatum = DateTime.Today, VonKeyFili = vonKeyFili, AnKeyFili = 9, KeyAgru = 3511, KeyAaus = 1,
				Buchungsdatum = DateTime.Today, Positionen = new List<BuchungsparameterLagerRetourenFilialverschiebungPosition>
				{
					new BuchungsparameterLagerRetourenFilialverschiebungPosition { PosRef = 1, Menge = 2 },
					new BuchungsparameterLagerRetourenFilialverschiebungPosition { PosRef = 2, Menge = 1 },
					new BuchungsparameterLagerRetourenFilialverschiebungPosition { PosRef = 3, Menge = 0 }
				}
			};
		}
	}
}
