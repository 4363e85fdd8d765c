/*
 * Builds new article price positions from disposition records (Bpag). Each disposition row becomes
 * a price position, and only one row per pos_ref is kept. Its sales prices are then copied onto
 * copies of the existing article prices. Aktualisiere runs the steps in a fixed order: store the
 * inputs, initialise (clear the result list, pick the calculator, read the current date, convert
 * the dispositions), update every given article price, then add a copy for each disposition row
 * and each branch key. All steps share the instance fields, which each call overwrites. At the end
 * the collected copies are reduced to one per price and branch key.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Implementationen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Basis;
using GlobaleDefinitionen.Artikelverwaltung;

namespace ElvoNex.Implementationen.Buchungen
{
    public class AnbPreisaktualisierungDurchfuehrer :
        IAnbPreisaktualisierungDurchfuehrer
    {
        #region Variablen

        private readonly IKalkulationsBerechnerErmittler _KalkulationsBerechnerErmittler;
        /// <summary>
        /// Chosen anew on each call from the server parameters in _Initialisiere. _Aktualisiere
        /// uses it to compute arvk_aufs, so it must be set before any price is updated.
        /// </summary>
        private IKalkulationsBerechner _KalkulationsBerechner;
        private readonly IObjektKopierer _ObjektKopierer;
        /// <summary>
        /// Collects every new position made during one call. Because it is readonly it is cleared
        /// rather than replaced, and _ErmittleDieBisGroessen filters it before anything is
        /// returned.
        /// </summary>
        private readonly ObservableCollection<PreisPosition> _ArtikelpreisListe;

        private ObservableCollection<Bpag> _Dispos;
        private IList<PreisPosition> _DispoPreisPositionen;
        private Artikelpreise _Artikelpreise;
        private Artikelpreise _Dispopreise;
        private ServerParameter _Parameter;
        /// <summary>
        /// Read once per call, so every position created in that call gets the same from-date.
        /// </summary>
        private DateTime _AktuellesDatum;

        #endregion

        public AnbPreisaktualisierungDurchfuehrer() : this(
            new KalkulationsBerechnerErmittler(),
            new ObjektKopierer()
            )
        {
            
        }

        public AnbPreisaktualisierungDurchfuehrer(
            IKalkulationsBerechnerErmittler kalkulationsBerechnerErmittler,
            IObjektKopierer objektKopierer)
        {
            _KalkulationsBerechnerErmittler = kalkulationsBerechnerErmittler;
            _ArtikelpreisListe = new ObservableCollection<PreisPosition>();
            
            _ObjektKopierer = objektKopierer;
        }

        #region IAnbPreisaktualisierungDurchfuehrer Member

        public IList<PreisPosition> Aktualisiere(
            ServerParameter parameter,
            ObservableCollection<PreisPosition> preispositionen,
            ObservableCollection<Bpag> dispos)
        {
            // With no prices the result is an empty new list, not null.
            if (preispositionen == null || !preispositionen.Any())
            {
                return new List<PreisPosition>();
            }

            // Without dispositions nothing is changed, and the input collection itself is returned
            // rather than a new list.
            if (dispos == null || !dispos.Any())
            {
                return preispositionen;
            }

            // _Initialisiere reads _Parameter and _Dispos, so the inputs must be stored before it
            // runs.
            _UebernehmeParameter(parameter, preispositionen, dispos);
            _Initialisiere();

            foreach (PreisPosition artikelpreis in _Artikelpreise.Preise)
            {
                _AktualisiereArtikelpreise(artikelpreis);
            }

            // Runs after the article loop and adds to the same result list, so positions built
            // from the article prices come first.
            foreach (PreisPosition dispoPreisPosition in _Dispopreise.Preise)
            {
                _UebernehmeDispopreise(dispoPreisPosition);
            }

            return _ErmittleDieBisGroessen();
        }

        #endregion

        private void _UebernehmeParameter(ServerParameter parameter, ObservableCollection<PreisPosition> preispositionen, ObservableCollection<Bpag> dispos)
        {
            _Parameter = parameter;
            _Dispos = dispos;
            _Artikelpreise = new Artikelpreise {Preise = preispositionen};
        }

        private void _Initialisiere()
        {
            // The result list holds one call's positions only; an earlier article's stay out.
            _ArtikelpreisListe.Clear();
            _KalkulationsBerechner = _KalkulationsBerechnerErmittler.ErmittleKalkulationsBerechnerMit(_Parameter);

            _AktuellesDatum = DatumsBereitsteller.Jetzt();

            _WandleBpagInPreisPositionen();
        }

        private void _WandleBpagInPreisPositionen()
        {
            _DispoPreisPositionen = new List<PreisPosition>();
            foreach (Bpag dispo in _Dispos)
            {
                _FuegeInDieListeEin(dispo);
            }

            _Dispopreise = new Artikelpreise {
                                                 Preise = _ErmittleDisposMitDemKleinstenKeyFili(_DispoPreisPositionen)
                                             };
        }

        /// <summary>
        /// Each disposition becomes a position. Its purchase side takes the disposition's net,
        /// gross and supplier purchase prices, and all three sales values take the gross target
        /// sales price.
        /// </summary>
        private void _FuegeInDieListeEin(Bpag dispo)
        {
            _DispoPreisPositionen.Add(
                new PreisPosition
                    {
                        Ek = new Arek
                                 {
                                     arek_pos_ref = dispo.bpag_pos_ref,
                                     arek_brutto = dispo.bpag_ek_brutto,
                                     arek_netto = dispo.bpag_ek,
                                     arek_ek_lief = dispo.bpag_ek_lief,
                                 },
                        Vk = new Arvk
                                 {
                                     arvk_key_fili = dispo.bpag_key_fili,
                                     arvk_pos_ref = dispo.bpag_pos_ref,
                                     arvk_vk_soll = dispo.bpag_vk_soll_brutto,
                                     arvk_vk_akt = dispo.bpag_vk_soll_brutto,
                                     arvk_vk_auswert = dispo.bpag_vk_soll_brutto
                                 }
                    }
                );
        }

        /// <summary>
        /// Keeps one disposition position per pos_ref, the one with the lowest arvk_key_fili, then
        /// sets its key to 0. Example: rows (pos_ref 1, fili 3), (1, 2) and (2, 5) give two
        /// positions, pos_ref 1 taken from fili 2 and pos_ref 2 from fili 5, both with fili 0.
        /// Every group has at least one member, so FirstOrDefault does not yield null here.
        /// </summary>
        private ObservableCollection<PreisPosition> _ErmittleDisposMitDemKleinstenKeyFili(
            IList<PreisPosition> preisPositionen)
        {
            ObservableCollection<PreisPosition> disposMitDemKleinstenKeyFili =
                new ObservableCollection<PreisPosition>(
                    preisPositionen.GroupBy(p => p.Vk.arvk_pos_ref).Select
                        (grp => grp.OrderBy(g => g.Vk.arvk_key_fili).FirstOrDefault()));

            foreach (PreisPosition preisPosition in disposMitDemKleinstenKeyFili)
            {
                preisPosition.Vk.arvk_key_fili = 0;
            }

            return disposMitDemKleinstenKeyFili;
        }

        private void _AktualisiereArtikelpreise(PreisPosition preisPosition)
        {
            // The matching disposition is looked up on the original position, while all changes go
            // to the object returned by KopiereObjekt.
            PreisPosition preisPositionEntsprechendPosRef = _ErmittleDispoPreisPosition(preisPosition);
            PreisPosition neuePreisPosition = _ObjektKopierer.KopiereObjekt(preisPosition);

            _Aktualisiere(neuePreisPosition, preisPositionEntsprechendPosRef);
        }

        /// <summary>
        /// An article pos_ref above the highest disposition pos_ref falls back to the disposition
        /// with that highest pos_ref. Example: with dispositions at pos_ref 1 and 2, an article
        /// price at pos_ref 4 uses the pos_ref 2 disposition. Max cannot fail on an empty sequence
        /// here, because a non-empty Dispos list always yields at least one disposition price.
        /// </summary>
        private PreisPosition _ErmittleDispoPreisPosition(PreisPosition preisPosition)
        {
            byte maxPosRef = _Dispopreise.Preise.Max(x => x.Vk.arvk_pos_ref);

            if (_IstDiePosRefGroesserAlsDieGroesstePosRefInDispo(preisPosition, maxPosRef))
            {
                return _Dispopreise.Preise.FirstOrDefault(x=>x.Vk.arvk_pos_ref == maxPosRef);
            }

            return _Dispopreise.ErmittleArtikelpreisFuer(preisPosition.Vk.arvk_key_fili, preisPosition.Vk.arvk_pos_ref);
        }

        private static bool _IstDiePosRefGroesserAlsDieGroesstePosRefInDispo(PreisPosition preisPosition, byte maxPosRef)
        {
            return preisPosition.Vk.arvk_pos_ref > maxPosRef;
        }

        /// <summary>
        /// For one disposition row, adds a copy of the article price for each distinct branch key
        /// found among the article prices, so every branch gets that disposition's sales prices.
        /// </summary>
        private void _UebernehmeDispopreise(PreisPosition dispoPreisPosition)
        {
            IEnumerable<int> filialen = _ErmittleFilialen();

            foreach (int keyFili in filialen)
            {
                _UebernehmeDispopreiseFuer(keyFili, dispoPreisPosition);
            }
        }

        private IEnumerable<int> _ErmittleFilialen()
        {
            return _Artikelpreise.Preise.Select(x => x.Vk.arvk_key_fili).Distinct();
        }

        private void _UebernehmeDispopreiseFuer(int keyFili, PreisPosition dispoPreisPosition)
        {
            // The article price of that branch is copied and then moved to the disposition's
            // pos_ref on both Vk and Ek, so the two sides keep the same pos_ref.
            PreisPosition artikelpreis = _Artikelpreise.ErmittleArtikelpreisFuer(keyFili, dispoPreisPosition.Vk.arvk_pos_ref);
            PreisPosition neuePreisPosition = _ObjektKopierer.KopiereObjekt(artikelpreis);

            neuePreisPosition.Vk.arvk_pos_ref = dispoPreisPosition.Vk.arvk_pos_ref;
            neuePreisPosition.Ek.arek_pos_ref = dispoPreisPosition.Vk.arvk_pos_ref;

            _Aktualisiere(neuePreisPosition, dispoPreisPosition);
        }

        /// <summary>
        /// Marks the copy as new, moves its from-date to today, takes over the disposition's three
        /// sales prices and clears the reduced price. The markup is computed from the new target
        /// price and the copy's own purchase prices, which still come from the article price. A
        /// missing value counts as 0.
        /// </summary>
        private void _Aktualisiere(PreisPosition neuePreisPosition, PreisPosition dispoPreisPosition)
        {
            neuePreisPosition.SetzeStatus(ElementStatus.Neu);

            _AktualisiereAbDatum(neuePreisPosition);

            neuePreisPosition.Vk.arvk_vk_soll = dispoPreisPosition.Vk.arvk_vk_soll;
            neuePreisPosition.Vk.arvk_vk_akt = dispoPreisPosition.Vk.arvk_vk_akt;
            neuePreisPosition.Vk.arvk_vk_auswert = dispoPreisPosition.Vk.arvk_vk_auswert;
            neuePreisPosition.Vk.arvk_vk_redu = 0;
            neuePreisPosition.Vk.arvk_aufs = _KalkulationsBerechner.BerechneKalkulation(
                neuePreisPosition.Ek.arek_netto ?? 0,
                neuePreisPosition.Ek.arek_brutto ?? 0,
                neuePreisPosition.Vk.arvk_vk_soll ?? 0);

            _ArtikelpreisListe.Add(neuePreisPosition);
        }

        /// <summary>
        /// If the sales from-date already falls on today, nothing changes and the purchase
        /// from-date is left as it is as well. Otherwise both are set to today's date without a
        /// time part.
        /// </summary>
        private void _AktualisiereAbDatum(PreisPosition neuePreisPosition)
        {
            if (neuePreisPosition.Vk.arvk_ab.Date == _AktuellesDatum.Date)
            {
                return;
            }

            neuePreisPosition.Vk.arvk_ab = _AktuellesDatum.Date;
            neuePreisPosition.Ek.arek_ab = _AktuellesDatum.Date;
        }

        /// <summary>
        /// Keeps one position per combination of target price, gross purchase price and branch key:
        /// the one with the highest pos_ref. Example: branch 1 with equal prices at pos_ref 2 and 4
        /// returns only the pos_ref 4 position. The returned list is new, but its items are the
        /// objects held in _ArtikelpreisListe.
        /// </summary>
        private List<PreisPosition> _ErmittleDieBisGroessen()
        {
            return
                _ArtikelpreisListe.GroupBy(
                    p =>
                        new {p.Vk.arvk_vk_soll, p.Ek.arek_brutto, p.Vk.arvk_key_fili}).Select(
                            grpArtikel => grpArtikel.OrderByDescending(g => g.Vk.arvk_pos_ref).First()).ToList();
        }
    }
}
