/*
 * Checks stock and books single transfers for client 35. The constructor gives article 3501 ten
 * units in branch 1 and article 3502 a transfer stock of five under booking number 3599, and
 * removes journal rows for article keys starting with 350. One shipment and one receipt go through
 * both the stock check and booking, and the journal rows of the two procedures show what was
 * booked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J18 through the start: TsfEinzelbuchungImplementation as the host opens it, called by a WCF
	/// client built from ITsfEinzelbuchungService (client 35).
	/// </summary>
	public class TsfEinzelbuchungJobTests
	{
		private const byte _Mandant = 35;
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = _Mandant, UserId = "tsf", Editor = 3 };
		/// <summary>
		/// A shipment of 4 units from branch 1 to branch 2, matching the stock row in the
		/// constructor.
		/// </summary>
		private static readonly TsfArtikel _Versand = new TsfArtikel { IstVersand = true, KeyAgru = 3501, KeyAaus = 1, KeyFiliVon = 1, KeyFiliAn = 2, PosRef = 4, Menge = 4 };
		/// <summary>
		/// A receipt of 3 units against transfer booking 3599, matching the transfer stock row.
		/// </summary>
		private static readonly TsfArtikel _Empfang = new TsfArtikel { IstVersand = false, KeyAgru = 3502, KeyAaus = 2, KeyFiliVon = 1, KeyFiliAn = 2, PosRef = 5, Menge = 3, BkorNummer = 3599 };

		public TsfEinzelbuchungJobTests()
		{
			Datenbank.FuehreAus(_Mandant,
				"DELETE FROM journal WHERE journal_prozedur IN ('ipos_buch_filialverschiebung_ueber_transferkonto', 'ipos_buch_transfereingang') AND journal_parameter LIKE '%KeyAgru=350%'",
				"DELETE FROM abes WHERE abes_mandant = @Mandant",
				"DELETE FROM trbe WHERE trbe_mandant = @Mandant",
				"INSERT INTO abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_key_fili, abes_pos_ref, abes_m_bestand, abes_m_eingang, abes_m_bestellt, abes_m_verkauft, "
					+ "abes_m_reserviert, abes_m_leihgabe, abes_m_transfer, abes_w_verkauft, abes_m_ruecksend, abes_editdat, abes_m_dispo, abes_m_Korrektur) "
					+ "VALUES (@Mandant, 3501, 1, 1, 4, 10, 0, 0, 0, 0, 0, 0, 0, 0, NOW(), 0, 0)",
				"INSERT INTO trbe (trbe_mandant, trbe_key_agru, trbe_key_aaus, trbe_key_fili_von, trbe_key_fili_an, trbe_pos_ref, trbe_menge, trbe_buchdatum, trbe_t_bkor_nummer) "
					+ "VALUES (@Mandant, 3502, 2, 1, 2, 5, 5, NOW(), 3599)");
		}

		[Fact]
		public void Bestand_wird_geprueft_und_Versand_und_Empfang_werden_gebucht()
		{
			Dienste.Rufe<ITsfEinzelbuchungService>("TsfEinzelbuchungImplementation", dienst =>
			{
				// With 10 in stock and Menge 4, an extra 6 still passes and 7 fails in the next
				// fact, so the boundary lies where 10 − 4 − 6 reaches 0.
				Assert.True(dienst.IstBestandGroesserGleichNull(_Parameter, _Versand, 6).IstBestandGroesserGleichNull);
				TsfBestandsabfrageErgebnis empfang = dienst.IstBestandGroesserGleichNull(_Parameter, _Empfang, 2);
				Assert.True(empfang.IstBestandGroesserGleichNull);
				// The receipt check also returns the booking number of the transfer stock it
				// found.
				Assert.Equal(3599, empfang.BkorNr);

				// Booking both in one list sends the shipment over the transfer account, and the
				// receipt to the transfer-receipt procedure with its booking number.
				Assert.False(dienst.BucheListe(_Parameter, new List<TsfArtikel> { _Versand, _Empfang }, true).HatFehler());
			});
			string versand = Datenbank.Journal("ipos_buch_filialverschiebung_ueber_transferkonto").Single(z => z.Contains("KeyAgru=3501"));
			Assert.Contains("VonKeyFiliale=1", versand);
			Assert.Contains("AnKeyFiliale=2", versand);
			Assert.Contains("Menge=4", versand);
			string eingang = Datenbank.Journal("ipos_buch_transfereingang").Single(z => z.Contains("KeyAgru=3502"));
			Assert.Contains("BkorNummer=3599", eingang);
			Assert.Contains("Menge=3", eingang);
		}

		[Fact]
		public void Bestand_unter_null_wird_gemeldet()
		{
			Dienste.Rufe<ITsfEinzelbuchungService>("TsfEinzelbuchungImplementation", dienst =>
			{
				Assert.False(dienst.IstBestandGroesserGleichNull(_Parameter, _Versand, 7).IstBestandGroesserGleichNull);
				// One unit more than passed above, 3 instead of 2, turns the receipt's answer to
				// false while it still names booking 3599.
				TsfBestandsabfrageErgebnis empfang = dienst.IstBestandGroesserGleichNull(_Parameter, _Empfang, 3);
				Assert.False(empfang.IstBestandGroesserGleichNull);
				Assert.Equal(3599, empfang.BkorNr);
			});
		}
	}
}
