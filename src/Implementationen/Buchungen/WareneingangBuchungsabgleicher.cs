/*
 * Splits the positions of a goods-receipt booking across open order dispositions and replaces the
 * booking's positions with the resulting list. GleicheAb runs one fixed sequence. It loads the
 * open dispos for the booking's article group and the first position's BestNr, and it loads
 * options 88, 89 and 5120. It matches quantities against dispos of each position's own branch,
 * then against branch 0 and other branches when those options allow it, and books any remainder.
 * Last, it fills in missing KeyVert values. The instance fields hold the state of the current
 * call, and both the input positions and the dispos have their Menge reduced as quantities are
 * booked.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Extensions;

namespace Implementationen.Buchungen
{
	public class WareneingangBuchungsabgleicher : IWareneingangBuchungsabgleicher
	{
		/// <summary>
		/// Option values are looked up per editor in _Optionen. Options 88 and 89 count as on
		/// unless they are missing or "0", while 5120 is on only when its value is exactly "1".
		/// </summary>
		private const short _WareneingangAufStandardFilialVerrechnen = 88;
		private const short _WareneingangAufAndereFilialenVerrechnen = 89;
		private const short _ErstverteilungAktiviert = 5120;
		private readonly IOptiService _OptiService;
		private readonly IOffeneArtikelAuftragsPositionService _OffeneDispoService;
		/// <summary>
		/// These fields are overwritten by each GleicheAb call; _NeuePositionen collects every
		/// booked position and becomes the booking's Positionen at the end.
		/// </summary>
		private BuchungWareneingang _Buchung;
		private IList<Opti> _Optionen;
		private IList<OffeneArtikelAuftragsPosition> _OffeneDispos;
		private IList<BuchungWareneingangPosition> _NeuePositionen;
		private int _BestNr;

		public WareneingangBuchungsabgleicher() : this(new OptiImplementation(), new OffeneArtikelAuftragsPositionImplementation())
		{
			
		}

		public WareneingangBuchungsabgleicher(IOptiService optiService, IOffeneArtikelAuftragsPositionService offeneArtikelAuftragsPositionService)
		{
			_OptiService = optiService;
			_OffeneDispoService = offeneArtikelAuftragsPositionService;
		}

		/// <summary>
		/// Returns without changes when the booking is null or has no positions, or when no open
		/// dispos are found. Otherwise the original positions are consumed and replaced by
		/// _NeuePositionen before KeyVert values are filled in, so the fill step searches the new
		/// positions.
		/// </summary>
		public void GleicheAb(BuchungWareneingang buchung)
		{
			if (! _IstDieBuchungGueltig(buchung)) return;
			_UebernehmeParameter(buchung);
			_HoleOffeneDispos();
			if (_OffeneDispos == null || _OffeneDispos.Count == 0) return;
			_HoleOption();
			_ErstelleLeerePositionen();
			_GleicheAb();
			_Buchung.Positionen = _NeuePositionen;
			_TrageVerteilungInPositionenEin();
		}

		private void _TrageVerteilungInPositionenEin()
		{
			if (! _IstErstverteilungAktiviert()) return;
			// Only positions without a positive KeyVert are touched. A value set here is seen by
			// later lookups in _TrageVerteilungEinFuer, because it searches the same list.
			foreach (var position in _Buchung.Positionen.Where(p => p.KeyVert == null || p.KeyVert <= 0))
			{
				_TrageVerteilungEinFuer(position);
			}

		}

		private void _TrageVerteilungEinFuer(BuchungWareneingangPosition position)
		{
			// Prefers a position of the same branch and PosRef that already carries a KeyVert,
			// then any position of the same branch. Failing both, it uses the KeyVert of the dispo
			// with the earliest Liefertermin, whatever that dispo's remaining Menge is.
			var pos = _Buchung.Positionen.FirstOrDefault(p => p.KeyFili == position.KeyFili && p.PosRef == position.PosRef && (p.KeyVert != null && p.KeyVert > 0))
				?? _Buchung.Positionen.FirstOrDefault(p => p.KeyFili == position.KeyFili && (p.KeyVert != null && p.KeyVert > 0));
			if (pos != null)
			{
				position.KeyVert = pos.KeyVert;
				return;
			}
			var offeneDispo = _OffeneDispos.OrderBy(o => o.Liefertermin).FirstOrDefault();
			if (offeneDispo != null)
			{
				position.KeyVert = offeneDispo.KeyVert;
			}
		}

		private void _UebernehmeParameter(BuchungWareneingang buchung)
		{
			_Buchung = buchung;
		}

		private static bool _IstDieBuchungGueltig(BuchungWareneingang buchung)
		{
			return buchung != null && buchung.Positionen != null && buchung.Positionen.Count > 0;
		}

		private void _ErstelleLeerePositionen()
		{
			_NeuePositionen = new List<BuchungWareneingangPosition>();
		}

		private void _HoleOffeneDispos()
		{
			if (_Buchung == null) return;
			if (_Buchung.Positionen != null && _Buchung.Positionen.Any())
			{
				// Only the first position's BestNr goes into the dispo query, so positions with
				// other BestNr values are matched against the same dispos.
				_BestNr = _Buchung.Positionen[0].BestNr;
			}
			_OffeneDispos = _OffeneDispoService.HoleOffeneDisposFuerWareneingang(_Buchung.Parameter, _Buchung.KeyAgru, _Buchung.KeyAaus, _BestNr);
		}

		private void _HoleOption()
		{
			_Optionen = _OptiService.HoleOptionenMitKeyListeFuer(_Buchung.Parameter, $"{_WareneingangAufStandardFilialVerrechnen}, {_WareneingangAufAndereFilialenVerrechnen}, {_ErstverteilungAktiviert}");
		}

		private void _GleicheAb()
		{
			// The order matters: own-branch dispos are used before branch 0 and other branches,
			// and whatever Menge is left after those passes is booked last. Example: a position
			// with Menge 10, an own-branch dispo of 4 and a branch-0 dispo of 3, with option 88 on
			// and no other branches, gives positions of 4 and 3, and the last pass books the
			// remaining 3.
			_GleicheAbFuerAlleEingangFilialen();
			_GleicheAbFuerStandardUndAndereFilialen();
			_ErstelleWareneingangspositionFuerEingangsfiliale();
		}

		private void _GleicheAbFuerAlleEingangFilialen()
		{
			foreach (var pos in _Buchung.Positionen)
			{
				_GleicheAbFuerEingangsfiliale(pos);
			}
		}

		private void _GleicheAbFuerStandardUndAndereFilialen()
		{
			var positionen = _ErmittlePositionenMitMenge();
			foreach (var pos in positionen)
			{
				_GleicheAbFuerStandardfiliale(pos);
				if (pos.Menge > 0)
				{
					_GleicheAbFuerAndereFilialen(pos);
				}
			}
		}

		private void _ErstelleWareneingangspositionFuerEingangsfiliale()
		{
			var positionen = _ErmittlePositionenMitMenge();
			foreach (var pos in positionen)
			{
				_ErstelleWareneingangsPositionFuer(pos);
			}
		}

		private IEnumerable<BuchungWareneingangPosition> _ErmittlePositionenMitMenge()
		{
			// ToList fixes a snapshot for the loop. It is called again before the last pass, so
			// positions emptied in the second pass are skipped.
			return _Buchung.Positionen.Where(x => x.Menge > 0).ToList();
		}

		private void _GleicheAbFuerEingangsfiliale(BuchungWareneingangPosition pos)
		{
			var offeneDispos = _ErmittleOffeneDisposFuer(pos.KeyFili, pos.PosRef);
			_GleichePositionAb(offeneDispos, pos);
		}

		private void _GleicheAbFuerStandardfiliale(BuchungWareneingangPosition pos)
		{
			var opt = _Optionen.ErmittleOptionFuer(_WareneingangAufStandardFilialVerrechnen, _Buchung.Parameter.Editor);
			// Option deaktiviert
			if (opt == null || opt.opti_wert == "0") return;
			// Branch key 0 marks the dispos of the standard branch.
			var offeneDispos = _ErmittleOffeneDisposFuer(0, pos.PosRef);
			_GleichePositionAb(offeneDispos, pos);
		}

		private void _GleicheAbFuerAndereFilialen(BuchungWareneingangPosition pos)
		{
			var opt = _Optionen.ErmittleOptionFuer(_WareneingangAufAndereFilialenVerrechnen, _Buchung.Parameter.Editor);
			// Option deaktiviert
			if (opt == null || opt.opti_wert == "0") return;
			// Dispos of branch 0 and of the position's own branch are excluded because earlier
			// passes already covered them; the rest are used earliest Liefertermin first.
			var offeneDispos = _OffeneDispos.Where(op => op.KeyFili != 0 && op.KeyFili != pos.KeyFili && op.PosRef == pos.PosRef && op.Menge > 0).OrderBy(op => op.Liefertermin).ToList();
			_GleichePositionAb(offeneDispos, pos);
		}

		private void _ErstelleWareneingangsPositionFuer(BuchungWareneingangPosition pos)
		{
			if (pos.Menge == 0) return;
			var menge = pos.Menge;
			// Each round books a positive amount, so the loop ends. A round books at most one
			// dispo's remaining quantity; when no dispo with Menge left is found, the whole rest
			// goes into one position with the position's own prices.
			while (menge > 0)
			{
				menge = _ErstelleWareneingang(pos, menge);
			}
		}

		private decimal _ErstelleWareneingang(BuchungWareneingangPosition pos, decimal menge)
		{
			// The chosen dispo may already be at Menge 0, because _ErmittlePassendeDispoZu does
			// not filter on Menge. Example: menge 5 and a first match with Menge 2 give a position
			// of 2 and drop the dispo to 0. The next round finds the same dispo again and books
			// the remaining 3 with the position's prices and BestNr 0.
			var offeneDispo = _ErmittlePassendeDispoZu(pos);
			var offeneDispoVorhanden = offeneDispo != null && offeneDispo.Menge > 0;
			var buchMenge = offeneDispoVorhanden && menge > offeneDispo.Menge ? offeneDispo.Menge : menge;
			_NeuePositionen.Add(new BuchungWareneingangPosition
			{
				KeyFili = pos.KeyFili,
				PosRef = pos.PosRef,
				Menge = buchMenge,
				EkNetto = offeneDispoVorhanden ? offeneDispo.EkNetto : pos.EkNetto,
				VkAkt = pos.VkAkt,
				EkBrutto = offeneDispoVorhanden ? offeneDispo.EkBrutto : pos.EkBrutto,
				EkKosten = offeneDispoVorhanden ? offeneDispo.EkKosten : pos.EkKosten,
				VkSoll = pos.VkSoll,
				KeyFiliBst = pos.KeyFiliBst,
				BestNr = offeneDispoVorhanden && !_Buchung.DisposNichtReduzieren ? offeneDispo.BestNr : 0,
				LfdNr = offeneDispoVorhanden && !_Buchung.DisposNichtReduzieren ? offeneDispo.LfdNr : (short) 0,
				KeyAkez = offeneDispoVorhanden ? offeneDispo.KeyAkez : pos.KeyAkez
			});
			if (offeneDispoVorhanden) _AktualisiereMengefuerOffeneDispo(buchMenge, offeneDispo);
			menge -= buchMenge;
			return menge;
		}

		private OffeneArtikelAuftragsPosition _ErmittlePassendeDispoZu(BuchungWareneingangPosition pos)
		{
			// Fallback example: for KeyFili 3 and PosRef 4, with dispos (branch 0, PosRef 2), (0,
			// 3) and (5, 1) and no exact match, the second query returns (0, 3). It takes the
			// lowest branch first, then the highest PosRef not above 4.
			var dispo = _OffeneDispos.FirstOrDefault(x => x.KeyFili == pos.KeyFili && x.PosRef == pos.PosRef);
			if (dispo != null) return dispo;
			// Versuche eine Dispo mit kleinerer Posref und der niedrigsten Filiale zu finden
			dispo = _OffeneDispos
				.Where(x => x.PosRef <= pos.PosRef)
				.OrderBy(x => x.KeyFili)
				.ThenByDescending(x => x.PosRef)
				.FirstOrDefault();
			if (dispo != null) return dispo;
			// Versuche eine Dispo mit groesserer Posref und der niedrigsten Filiale zu finden
			return _OffeneDispos
				.Where(x => x.PosRef > pos.PosRef)
				.OrderBy(x => x.KeyFili)
				.ThenBy(x => x.PosRef)
				.FirstOrDefault();
		}

		private void _GleichePositionAb(List<OffeneArtikelAuftragsPosition> offeneDispos, BuchungWareneingangPosition pos)
		{
			// Walks the dispos in the given order and stops once pos.Menge reaches 0; each step
			// moves the smaller of the two quantities.
			if (offeneDispos == null || offeneDispos.Count == 0 || pos.Menge == 0) return;
			foreach (var offeneDispo in offeneDispos)
			{
				_ErstelleWareneingangPosition(pos, offeneDispo);
				if (pos.Menge == 0) break;
			}
		}

		private void _ErstelleWareneingangPosition(BuchungWareneingangPosition pos, OffeneArtikelAuftragsPosition offeneDispo)
		{
			if (offeneDispo.Menge == 0) return;
			var buchMenge = pos.Menge <= offeneDispo.Menge ? pos.Menge : offeneDispo.Menge;
			_NeuePositionen.Add(new BuchungWareneingangPosition
			{
				KeyFili = pos.KeyFili,
				PosRef = pos.PosRef,
				Menge = buchMenge,
				EkNetto = offeneDispo.EkNetto,
				VkAkt = pos.VkAkt,
				EkBrutto = offeneDispo.EkBrutto,
				EkKosten = offeneDispo.EkKosten,
				VkSoll = pos.VkSoll,
				KeyFiliBst = offeneDispo.KeyFili,
				BestNr = _Buchung.DisposNichtReduzieren ? 0 : offeneDispo.BestNr,
				LfdNr = _Buchung.DisposNichtReduzieren ? (short) 0 : offeneDispo.LfdNr,
				KeyVert = _ErmittleVerteilungAus(pos, offeneDispo),
				KeyAkez = offeneDispo.KeyAkez
			});
			_AktualisiereMengeInPositionen(buchMenge, pos, offeneDispo);
		}

		private int? _ErmittleVerteilungAus(BuchungWareneingangPosition pos, OffeneArtikelAuftragsPosition offeneDispo)
		{
			// Gives null when option 5120 is off; otherwise a positive KeyVert already on the
			// incoming position wins over the dispo's.
			if (! _IstErstverteilungAktiviert()) return null;
			if (pos.KeyVert != null && pos.KeyVert > 0)
			{
				return pos.KeyVert;
			}
			return offeneDispo.KeyVert;
		}

		private bool _IstErstverteilungAktiviert()
		{
			var opt = _Optionen.ErmittleOptionFuer(_ErstverteilungAktiviert, _Buchung.Parameter.Editor);
			return opt != null && opt.opti_wert == "1";
		}

		private void _AktualisiereMengeInPositionen(decimal buchMenge, BuchungWareneingangPosition pos, OffeneArtikelAuftragsPosition offeneDispo)
		{
			_AktualisiereMengefuerWareneingangPosition(buchMenge, pos);
			_AktualisiereMengefuerOffeneDispo(buchMenge, offeneDispo);
		}

		private static void _AktualisiereMengefuerWareneingangPosition(decimal buchMenge, BuchungWareneingangPosition pos)
		{
			pos.Menge = pos.Menge - buchMenge;
		}

		private static void _AktualisiereMengefuerOffeneDispo(decimal buchMenge, OffeneArtikelAuftragsPosition offeneDispo)
		{
			offeneDispo.Menge = offeneDispo.Menge - buchMenge;
		}

		/// <summary>
		/// Ermittle Offene Dispos fuer die Filiale und dem Reihenfolgenummer
		/// </summary>
		private List<OffeneArtikelAuftragsPosition> _ErmittleOffeneDisposFuer(int keyFili, byte posRef)
		{
			// Matches branch and PosRef exactly, drops dispos already at Menge 0 and sorts by
			// Liefertermin, so the earliest delivery is served first.
			return _OffeneDispos.Where(pos => pos.KeyFili == keyFili && pos.PosRef == posRef && pos.Menge > 0).OrderBy(pos => pos.Liefertermin).ToList();
		}
	}
}
