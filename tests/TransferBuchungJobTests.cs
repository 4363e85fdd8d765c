/*
 * Books branch transfers, transfer receipts and their cancellations through the hosted services
 * for client 34, then reads back the journal rows the database procedures write for each call.
 * Each call is journaled as a semicolon-separated key=value string, so the assertions look for
 * fragments of it. Only rows whose article key lies between 3400 and 3499 are deleted beforehand
 * and read afterwards, which keeps other classes' rows out. Each fact's article keys show in the
 * journal which input line produced which call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Interfaces.Buchungen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J29, J33-J37 through the host: branch transfers, transfer receipts and their cancellations
	/// against the stand-in procedures; the journal rows of articles 3400-3499 are this class's.
	/// </summary>
	public class TransferBuchungJobTests
	{
		private const string _Ueber = "ipos_buch_filialverschiebung_ueber_transferkonto";
		private const string _Ohne = "ipos_buch_filialverschiebung_ohne_transferkonto";
		private const string _Eingang = "ipos_buch_transfereingang";
		private const string _Storno = "ipos_buch_transfereingangstorno";
		private const string _Etiketten = "ipos_buch_prnj_etiketten_create";
		/// <summary>
		/// Matches KeyAgru=34 followed by two digits and then a semicolon or the end of the string,
		/// so 3401 matches but 34010 does not.
		/// </summary>
		private const string _Eigene = "KeyAgru=34[0-9]{2}(;|$)";

		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = 34, UserId = "j29", Editor = 34 };

		public TransferBuchungJobTests()
		{
			// Runs before each fact, since xUnit builds a new instance for each one, and removes
			// this class's rows for all five procedures.
			Datenbank.FuehreAus(34, "DELETE FROM journal WHERE journal_prozedur IN ('" + string.Join("', '", _Ueber, _Ohne, _Eingang, _Storno, _Etiketten)
				+ "') AND journal_parameter REGEXP '" + _Eigene + "'");
		}

		[Fact]
		public void Filialverschiebung_bucht_ueber_das_Transferkonto_oder_direkt_und_druckt_Etiketten()
		{
			// The first shipment books articles 3401 and 3402 over the transfer account, the
			// second books 3403 directly; _Verschiebung gives them quantities 3, 4 and 5.
			Dienste.Rufe<IFilialverschiebungService>("FilialverschiebungImplementation", dienst =>
				Assert.False(dienst.Buche(new List<BuchungFilialverschiebung>
				{
					_Verschiebung(true, 3401, 3402),
					_Verschiebung(false, 3403)
				}).HatFehler()));

			// There is one journal row per position, so the first shipment's two positions give
			// two rows in position order.
			IList<string> ueber = Datenbank.Journal(_Ueber, _Eigene);
			Assert.Equal(2, ueber.Count);
			Assert.Contains("PcName=34_verschub", ueber[0]);
			Assert.Contains("VonKeyFiliale=1;AnKeyFiliale=2", ueber[0]);
			Assert.Contains("KeyAgru=3402", ueber[1]);
			Assert.Contains("Menge=4", ueber[1]);
			Assert.Contains("KeyAgru=3403", Datenbank.Journal(_Ohne, _Eigene).Single());
			IList<string> etiketten = Datenbank.Journal(_Etiketten, _Eigene);
			// Labels come for all three positions of both shipments, each for receiving branch 2.
			Assert.Equal(3, etiketten.Count);
			Assert.All(etiketten, e => Assert.Contains("KeyFili=2;PosRef=5", e));
			Assert.All(etiketten, e => Assert.Contains("BuchArt=5", e));
		}

		[Fact]
		public void Filialverschiebung_ohne_Positionen_bucht_nichts()
		{
			Dienste.Rufe<IFilialverschiebungService>("FilialverschiebungImplementation", dienst =>
				Assert.False(dienst.Buche(new List<BuchungFilialverschiebung> { _Verschiebung(true) }).HatFehler()));
			// A shipment with no positions calls no procedure. The check filters by PC name
			// because such a row would carry no article key.
			Assert.Empty(Datenbank.Journal(_Ueber).Where(z => z.Contains("PcName=34_verschub")));
		}

		[Fact]
		public void Transfereingang_bucht_die_offenen_Mengen_und_senkt_sie()
		{
			// The open quantities are 3, 2 and 0. Lines with something open are booked with their
			// open quantity, and article 3413 is skipped.
			Dienste.Rufe<ITransfereingangService>("TransfereingangImplementation", dienst =>
				Assert.False(dienst.BucheTransfereingangFuer(_Parameter,
					new List<Lsbp> { _Lsbp(3411, 5, 3), _Lsbp(3412, 2, 2), _Lsbp(3413, 4, 0) }, _Einstellungen(0)).HatFehler()));

			IList<string> eingang = Datenbank.Journal(_Eingang, _Eigene);
			Assert.Equal(2, eingang.Count);
			// Only the shape of the PC name is fixed: 34_ followed by seven hex digits.
			// Lieferschein=1 follows from the print setting in _Einstellungen.
			Assert.Matches("^PcName=34_[0-9a-f]{7};Lieferschein=1;KeyAgru=3411;", eingang[0]);
			Assert.Contains("ArtikelLieferscheinnummer=LS3411", eingang[0]);
			Assert.Contains("Menge=3;KeyPers=34;Buchungsdatum=2026-03-02", eingang[0]);
			Assert.Contains("Menge=2", eingang[1]);
		}

		[Fact]
		public void Transfereingang_ohne_offene_Zeile_bucht_nichts()
		{
			Dienste.Rufe<ITransfereingangService>("TransfereingangImplementation", dienst =>
				Assert.False(dienst.BucheTransfereingangFuer(_Parameter, new List<Lsbp> { _Lsbp(3414, 5, 0) }, _Einstellungen(0)).HatFehler()));
			Assert.Empty(Datenbank.Journal(_Eingang, _Eigene));
		}

		[Fact]
		public void Versandstorno_als_Bestand_und_offener_Versand_als_Retoure()
		{
			Dienste.Rufe<ITransfereingangStornoService>("TransfereingangStornoImplementation", dienst =>
			{
				// Booking the shipment back as stock uses the settings' quantity 1, not the line's
				// open 4.
				Assert.False(dienst.StorniereVersandAlsBestand(_Parameter, new List<Lsbp> { _Lsbp(3421, 5, 4) }, _Einstellungen(1)).HatFehler());
				// The open shipment books all that is open: its Menge is set to 0 first.
				Assert.False(dienst.StorniereOffnenVersand(_Parameter, new List<Lsbp> { _Lsbp(3422, 5, 4) },
					new TrfsBuchnungsEinstellungen { Menge = 1, DifferenzenEinstellung = 2, DruckVorgabe = new DruckVorgabe() }).HatFehler());
			});

			IList<string> storno = Datenbank.Journal(_Storno, _Eigene);
			Assert.Equal(2, storno.Count);
			Assert.Contains("StornoalsRetouren=0;IstEmpfangStornoOhneTransferkonto=0;KeyAgru=3421", storno[0]);
			Assert.Contains("Menge=1;", storno[0]);
			// The open-shipment cancellation books the full open 4 as a return, and its default
			// print setting gives Lieferschein=0.
			Assert.Contains("Lieferschein=0;NegativerBestandErlaubt=0;StornoalsRetouren=1;IstEmpfangStornoOhneTransferkonto=0;KeyAgru=3422", storno[1]);
			Assert.Contains("Menge=4;", storno[1]);
		}

		[Fact]
		public void Versandstorno_ohne_Einstellungen_wirft_ArgumentNullException()
		{
			Dienste.Rufe<ITransfereingangStornoService>("TransfereingangStornoImplementation", dienst =>
			{
				// Missing settings raise ArgumentNullException in the service, which reaches the
				// client as a fault carrying the exception type. Nothing is journaled.
				var fehler = Assert.Throws<FaultException<ExceptionDetail>>(() =>
					dienst.StorniereVersandAlsBestand(_Parameter, new List<Lsbp> { _Lsbp(3423, 5, 4) }, null));
				Assert.Equal(typeof(ArgumentNullException).FullName, fehler.Detail.Type);
			});
			Assert.Empty(Datenbank.Journal(_Storno, _Eigene));
		}

		[Fact]
		public void Empfangstorno_ohne_Transferkonto_bucht_die_empfangenen_Mengen()
		{
			// Only lines with nothing open are cancelled, each with its full quantity: 3431 with 6
			// and 3432 with 2. Article 3433, with 1 open, is left out.
			Dienste.Rufe<ITransfereingangFilialverschiebungService>("TransfereingangFilialverschiebungImplementation", dienst =>
				Assert.False(dienst.Storniere(_Parameter,
					new List<Lsbp> { _Lsbp(3431, 6, 0), _Lsbp(3432, 2, 0), _Lsbp(3433, 2, 1) }, _Einstellungen(0)).HatFehler()));

			IList<string> storno = Datenbank.Journal(_Storno, _Eigene);
			Assert.Equal(2, storno.Count);
			Assert.Matches("^PcName=34_[0-9a-f]{7};Lieferschein=1;", storno[0]);
			Assert.Contains("IstEmpfangStornoOhneTransferkonto=1;KeyAgru=3431", storno[0]);
			Assert.Contains("Menge=6;", storno[0]);
			Assert.Contains("KeyAgru=3432", storno[1]);
		}

		[Fact]
		public void Empfangstorno_ohne_empfangene_Zeile_bucht_nichts()
		{
			Dienste.Rufe<ITransfereingangFilialverschiebungService>("TransfereingangFilialverschiebungImplementation", dienst =>
				Assert.False(dienst.Storniere(_Parameter, new List<Lsbp> { _Lsbp(3434, 2, 1) }, _Einstellungen(0)).HatFehler()));
			Assert.Empty(Datenbank.Journal(_Storno, _Eigene));
		}

		[Fact]
		public void Empfangstorno_ueber_das_Transferkonto_bucht_mit_Transferkonto()
		{
			// Both received lines are cancelled over the transfer account with their line
			// quantities, so article 3442 books 1.
			Dienste.Rufe<ITransfereingangEmpfangStornoUebertransferService>("TransfereingangEmpfangStornoUeberTransferImplementation", dienst =>
				Assert.False(dienst.Storniere(_Parameter, new List<Lsbp> { _Lsbp(3441, 3, 0), _Lsbp(3442, 1, 0) }, _Einstellungen(0)).HatFehler()));

			IList<string> storno = Datenbank.Journal(_Storno, _Eigene);
			Assert.Equal(2, storno.Count);
			Assert.Contains("StornoalsRetouren=0;IstEmpfangStornoOhneTransferkonto=0;KeyAgru=3441", storno[0]);
			Assert.Contains("Menge=1;", storno[1]);
		}

		[Fact]
		public void Empfangstorno_ueber_das_Transferkonto_ohne_Parameter_wirft_ArgumentNullException()
		{
			// A null server parameter is refused with ArgumentNullException before anything is
			// journaled.
			Dienste.Rufe<ITransfereingangEmpfangStornoUebertransferService>("TransfereingangEmpfangStornoUeberTransferImplementation", dienst =>
			{
				var fehler = Assert.Throws<FaultException<ExceptionDetail>>(() =>
					dienst.Storniere(null, new List<Lsbp> { _Lsbp(3443, 3, 0) }, _Einstellungen(0)));
				Assert.Equal(typeof(ArgumentNullException).FullName, fehler.Detail.Type);
			});
			Assert.Empty(Datenbank.Journal(_Storno, _Eigene));
		}

		[Fact]
		public void Transferempfang_als_Retoure_bucht_als_Retoure()
		{
			// Booking as a return takes the settings' quantity 3 for article 3451 instead of its
			// line quantity 4.
			Dienste.Rufe<ITransferEmpfangFuerRetoureService>("TransferEmpfangFuerRetoureImplementation", dienst =>
				Assert.False(dienst.Buche(_Parameter, new List<Lsbp> { _Lsbp(3451, 4, 0), _Lsbp(3452, 2, 0) }, _Einstellungen(3)).HatFehler()));

			IList<string> storno = Datenbank.Journal(_Storno, _Eigene);
			Assert.Equal(2, storno.Count);
			Assert.Contains("StornoalsRetouren=1;IstEmpfangStornoOhneTransferkonto=0;KeyAgru=3451", storno[0]);
			Assert.Contains("Menge=3;", storno[0]);
			Assert.Contains("StornoalsRetouren=1;IstEmpfangStornoOhneTransferkonto=0;KeyAgru=3452", storno[1]);
		}

		[Fact]
		public void Transferempfang_als_Retoure_ohne_Einstellungen_gibt_den_Fehler_zurueck()
		{
			// Unlike the cancellation services, this one reports missing settings in the returned
			// FehlerObjekt instead of throwing a fault.
			Dienste.Rufe<ITransferEmpfangFuerRetoureService>("TransferEmpfangFuerRetoureImplementation", dienst =>
				Assert.Contains("System.ArgumentNullException", dienst.Buche(_Parameter, new List<Lsbp> { _Lsbp(3453, 4, 0) }, null).ToString()));
			Assert.Empty(Datenbank.Journal(_Storno, _Eigene));
		}


		/// <summary>
		/// Builds one shipment on PC 34_verschub from branch 1 to branch 2 with one position per
		/// article key. Each quantity is key − 3398, so 3401 gives 3 and 3403 gives 5. With no keys
		/// the shipment has no positions.
		/// </summary>
		private static BuchungFilialverschiebung _Verschiebung(bool ueberTransferkonto, params int[] keyAgrus)
		{
			return new BuchungFilialverschiebung
			{
				Parameter = _Parameter,
				PcName = "34_verschub",
				DruckeEtikett = true,
				UeberTransferkontoBuchen = ueberTransferkonto,
				Positionen = keyAgrus.Select(k => new BuchungFilialverschiebungPosition
				{
					VonKeyFiliale = 1, AnKeyFiliale = 2, Buchungsdatum = new DateTime(2026, 3, 2), KeyAgru = k, KeyAaus = 1, Menge = k - 3398, PosRef = 5
				}).ToList()
			};
		}

		/// <summary>
		/// Builds a delivery-note line from branch 1 to branch 2 with position reference 5. Its
		/// article delivery-note number is LS followed by the article key, as the receipt journal
		/// shows.
		/// </summary>
		private static Lsbp _Lsbp(int keyAgru, int menge, int offen)
		{
			return new Lsbp
			{
				lsbp_ls_artikel = "LS" + keyAgru, lsbp_pos_ref = 5, lsbp_key_agru = keyAgru, lsbp_key_aaus = 1, lsbp_key_fili_von = 1,
				lsbp_key_fili_an = 2, lsbp_menge = menge, lsbp_menge_offen = offen, lsbp_bkor_nummer = 77, BkorBuchart = 9
			};
		}

		/// <summary>
		/// Settings with the given quantity, the booking date the receipt journal expects and
		/// delivery-note printing switched on.
		/// </summary>
		private static TrfsBuchnungsEinstellungen _Einstellungen(int menge)
		{
			return new TrfsBuchnungsEinstellungen { Menge = menge, Buchungsdatum = new DateTime(2026, 3, 2), DruckVorgabe = new DruckVorgabe { Lieferschein = true } };
		}
	}
}
