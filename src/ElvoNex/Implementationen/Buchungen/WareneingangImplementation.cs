/*
 * Books goods receipts through the shared booking base class and prepares each batch first.
 * Preparation fills purchase conditions and net prices only when the extended discount model is
 * configured, and then runs the price updater when the first booking asks for it. Both decisions
 * are read from the first booking and applied to the whole batch. The updater's error object
 * becomes the result of preparation.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Interfaces.Buchungen;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
	public class WareneingangImplementation : BuchungImplementationBasis<BuchungWareneingang>,
		IWareneingangService
	{
		/// <summary>
		/// The option values compared in _ErweitertesRabattModellIstAktiv; 1 is also passed as the
		/// default.
		/// </summary>
		private const int _RabattModellStandard = 1;
		private const int _RabattModellErweitert = 2;
		private readonly IAnbPreisAktualisierer _AnbPreisAktualisierer;
		private readonly IWareneingangEkKonditionenFueller _WareneingangEkKonditionenFueller;
		private readonly IOptiService _OptiService;

		public WareneingangImplementation() : this(
			new AnbPreisAktualisierer(),
			new WareneingangEkKonditionenFueller(),
			new OptiImplementation())
		{
		}

		public WareneingangImplementation(IAnbPreisAktualisierer anbPreisAktualisierer,
			IWareneingangEkKonditionenFueller wareneingangEkKonditionenFueller, IOptiService optiService) : base()
		{
			_AnbPreisAktualisierer = anbPreisAktualisierer;
			_WareneingangEkKonditionenFueller = wareneingangEkKonditionenFueller;
			_OptiService = optiService;
		}

		public WareneingangImplementation(IDbSessionFactory factory,
			IBuchungsverarbeiter buchungsverarbeiter,
			IAnbPreisAktualisierer anbPreisAktualisierer,
			IWareneingangEkKonditionenFueller wareneingangEkKonditionenFueller,
			IOptiService optiService)
			: base(factory, buchungsverarbeiter)
		{
			_AnbPreisAktualisierer = anbPreisAktualisierer;
			_WareneingangEkKonditionenFueller = wareneingangEkKonditionenFueller;
			_OptiService = optiService;
		}

		/// <summary>
		/// A null or empty batch returns an empty error object without calling any service;
		/// conditions are filled before the price update runs.
		/// </summary>
		protected override FehlerObjekt _BereiteBuchungenVor(IList<BuchungWareneingang> buchungen)
		{
			if (_BuchungenSindLeer(buchungen))
			{
				return new FehlerObjekt();
			}

			_ErweitereBuchungenUmEkKonditionen(buchungen);

			return _AktualisiereUvp(buchungen);
		}

		private void _ErweitereBuchungenUmEkKonditionen(IList<BuchungWareneingang> buchungen)
		{
			// The option is read with the first booking's server parameter; any value other than
			// 2, including the default 1, skips condition filling for every booking.
			if (!_ErweitertesRabattModellIstAktiv(buchungen.First().Parameter))
			{
				return;
			}

			_WareneingangEkKonditionenFueller.ErweitereBuchungenUmEkKonditionen(buchungen);
		}

		private bool _ErweitertesRabattModellIstAktiv(ServerParameter serverParameter)
		{
			return _OptiService.HoleIntWertMitDefault(serverParameter, 1317, _RabattModellStandard).Equals(
				_RabattModellErweitert);
		}

		private FehlerObjekt _AktualisiereUvp(IList<BuchungWareneingang> buchungen)
		{
			// Only the first booking's flag counts; if it is false, no booking is updated and an
			// empty error object is returned.
			if (buchungen[0].UvpAktivieren)
			{
				return _AnbPreisAktualisierer.Aktualisiere(buchungen);
			}

			return new FehlerObjekt();
		}

		private bool _BuchungenSindLeer(IEnumerable<BuchungWareneingang> buchungen)
		{
			return buchungen == null || !buchungen.Any();
		}
	}
}
