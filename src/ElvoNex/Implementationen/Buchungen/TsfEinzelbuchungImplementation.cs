/*
 * Checks whether an article's stock still covers a quantity, and books lists of transfer articles.
 * IstBestandGroesserGleichNull stores its arguments and a fresh result in fields. It then reads
 * source-branch stock via IAbesService for shipping articles, or transfer stock via ITrbeService
 * for the rest, and tests stock minus article quantity minus captured quantity against zero.
 * BucheListe splits a list the same way into a branch-transfer booking and a transfer-receipt
 * booking and hands both to the booking processor inside one database transaction. The fields are
 * overwritten on each stock query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class TsfEinzelbuchungImplementation : ImplementationenBasis<TsfArtikel, ITsfEinzelbuchungMapper>,
        ITsfEinzelbuchungService
    {
        private readonly IBuchungsverarbeiter _Buchungsverarbeiter;
        private readonly IAbesService _AbesService;
        private readonly ITrbeService _TrbeService;
        /// <summary>
        /// Supplies the ids whose first ten characters become each booking's PcName.
        /// </summary>
        protected IGuidErzeuger _GuidErzeuger;
        /// <summary>
        /// Set at the start of each IstBestandGroesserGleichNull call and read by that call's
        /// private helpers.
        /// </summary>
        private TsfArtikel _Artikel;
        private int _MengeErfasst;
        private ServerParameter _ServerParameter;
        /// <summary>
        /// Filled by the ABES or TRBE branch; when no stock record is found it is returned with
        /// none of its values set.
        /// </summary>
        TsfBestandsabfrageErgebnis _TsfBestandsabfrageErgebnis;


        /// <summary>
        /// The parameterless constructor wires up the default mapper and services.
        /// </summary>
        public TsfEinzelbuchungImplementation() : this(new TsfEinzelbuchungMapper(), new OptiImplementation(),
            new AbesImplementation(), new TrbeImplementation(),
            new Buchungsverarbeiter(), new GuidErzeuger())
        {
        }

        public TsfEinzelbuchungImplementation(ITsfEinzelbuchungMapper mapper,
            IOptiService optiService, IAbesService abesService, ITrbeService trbeService,
            IBuchungsverarbeiter buchungsverarbeiter, IGuidErzeuger guidErzeuger)
            : base(mapper)
        {
            _AbesService = abesService;
            _TrbeService = trbeService;
            _Buchungsverarbeiter = buchungsverarbeiter;
            _GuidErzeuger = guidErzeuger;
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public TsfBestandsabfrageErgebnis IstBestandGroesserGleichNull(ServerParameter serverParameter,
            TsfArtikel artikel,
            int mengeErfasst)
        {
            // These fields must be set before either branch runs, because the filter criteria and
            // the difference checks read them instead of parameters.
            _ServerParameter = serverParameter;
            _Artikel = artikel;
            _MengeErfasst = mengeErfasst;
            _TsfBestandsabfrageErgebnis= new TsfBestandsabfrageErgebnis();
            try
            {
                // IstVersand picks the stock source: ABES stock of the source branch for
                // shipments, TRBE transfer stock otherwise.
                if (artikel.IstVersand)
                {
                    return _IstAbesDifferenzGroesserGleichNull(serverParameter);
                }
                return _IstTrbeDifferenzGroesserGleichNull(serverParameter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, serverParameter.UserId, "Der Bestand konnte nicht geprüft werden.");
            }

            // After a logged exception a new result is returned, not the field that may already be
            // partly filled.
            return new TsfBestandsabfrageErgebnis();
        }

        private TsfBestandsabfrageErgebnis _IstAbesDifferenzGroesserGleichNull(ServerParameter serverParameter)
        {
            var abes = _AbesService.HoleAlleFuerFilter(serverParameter, _ErzeugeFilterkriterienFuerAbes());
            // When no ABES record matches, the result keeps its default values.
            if (abes == null || !abes.Any())
            {
                return _TsfBestandsabfrageErgebnis;
            }
            // Only the first matching record counts; any further matches are ignored.
            Abes ersterBestand = abes.FirstOrDefault();
            _TsfBestandsabfrageErgebnis.IstBestandGroesserGleichNull=_IstDifferenzVonAbesBestandUndGebuchteMengeGroesserGleichNull(ersterBestand);
            return _TsfBestandsabfrageErgebnis;

        }

        /// <summary>
        /// All five criteria are database-side equality filters: mandant, article group, aaus key,
        /// source branch (KeyFiliVon) and position reference.
        /// </summary>
        private List<Filterkriterium> _ErzeugeFilterkriterienFuerAbes()
        {
            return new List<Filterkriterium>
            {
                _ErzeugeFilterkriteriumFuer<Abes>(a=>a.abes_mandant,_ServerParameter.Mandant),
                _ErzeugeFilterkriteriumFuer<Abes>(a=>a.abes_key_agru,_Artikel.KeyAgru),
                _ErzeugeFilterkriteriumFuer<Abes>(a=>a.abes_key_aaus,_Artikel.KeyAaus),
                _ErzeugeFilterkriteriumFuer<Abes>(a=>a.abes_key_fili,_Artikel.KeyFiliVon),
                _ErzeugeFilterkriteriumFuer<Abes>(a=>a.abes_pos_ref,_Artikel.PosRef)
            };
        }

        private Filterkriterium _ErzeugeFilterkriteriumFuer<T>(Expression<Func<T, object>> tabellenFeld, object wert)
        {
            return Filterkriterium.FilterkriteriumFuer<T>(Filtertyp.Datenbank,Operator.Gleich,
                tabellenFeld,wert);
        }

        /// <summary>
        /// For example, stock 10 with article Menge 4 and captured 5 gives 1, which is accepted,
        /// while captured 7 gives -1, which is not. A null record counts as not enough stock.
        /// </summary>
        private bool _IstDifferenzVonAbesBestandUndGebuchteMengeGroesserGleichNull(Abes abes)
        {
            return abes != null && abes.abes_m_bestand
                   - _Artikel.Menge - _MengeErfasst >= 0;
        }

        private TsfBestandsabfrageErgebnis _IstTrbeDifferenzGroesserGleichNull(ServerParameter serverParameter)
        {
            var trbeBestand = _TrbeService.HoleTransferbestandFuer(serverParameter, _Artikel);
            // TrbeImplementation already turns errors and empty results into an empty list, so
            // this check also covers a failed query.
            if (trbeBestand == null || !trbeBestand.Any())
            {
                return _TsfBestandsabfrageErgebnis;
            }
            Trbe ersterTransferbestand = trbeBestand.FirstOrDefault();
            if (ersterTransferbestand == null)
            {
                return _TsfBestandsabfrageErgebnis;
            }
            // The bkor number is taken from the first transfer record even when the check below
            // fails.
            _TsfBestandsabfrageErgebnis.BkorNr = ersterTransferbestand.trbe_t_bkor_nummer;
            _TsfBestandsabfrageErgebnis.IstBestandGroesserGleichNull = _IstDifferenzVonTrbeBestandUndGebuchteMengeGroesserGleichNull(ersterTransferbestand.trbe_menge);
            return _TsfBestandsabfrageErgebnis;

        }

        private bool _IstDifferenzVonTrbeBestandUndGebuchteMengeGroesserGleichNull(decimal trbeMenge)
        {
            // Uses the same arithmetic as the ABES check, applied to the decimal trbe_menge.
            return trbeMenge - _Artikel.Menge - _MengeErfasst >= 0;
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt BucheListe(ServerParameter serverParameter, IList<TsfArtikel> artikelListe, bool transfer)
        {
            var fehlerObjekt = new FehlerObjekt();
            try
            {
                // Both bookings are created even when one of the filtered sequences is empty,
                // which then gives a booking without positions.
                var buchungen = new List<IBuchung>
                {
                    _ErzeugeFilialverschiebungen(serverParameter,
                        artikelListe.Where(x => x.IstVersand), transfer),
                    _ErzeugeEmpfangsbuchungen(serverParameter,
                        artikelListe.Where(x => !x.IstVersand))
                };
                // Initialising and booking run inside the transaction delegate, so both bookings
                // share one database access. Errors from booking are collected in fehlerObjekt,
                // which is returned.
                return DbSession.FuehreInTransaktionAus(dbZugriff =>
                {
                    _Buchungsverarbeiter.InitialisiereVerarbeiter(dbZugriff);
                    _Buchungsverarbeiter.Buche(buchungen, fehlerObjekt);
                    return fehlerObjekt;
                });
            }
            catch (Exception e)
            {
                // Exceptions from setting up or running the transaction are logged and returned as
                // a FehlerObjekt carrying the message and FehlerNummer.Unbekannt.
                LogSchreiber.SchreibeException(e, serverParameter.UserId, "IPOS");
                return new FehlerObjekt(e.Message, null, FehlerNummer.Unbekannt);
            }
        }

        private BuchungFilialverschiebung _ErzeugeFilialverschiebungen(ServerParameter serverParameter,
            IEnumerable<TsfArtikel> artikelListe, bool ueberTransferkonto)
        {
            // Nothing is printed, and ueberTransferkonto sets whether the branch shift is booked
            // over the transfer account.
            var filialverschiebung = new BuchungFilialverschiebung
            {
                Parameter = serverParameter,
                PcName = _GuidErzeuger.ErzeugeGuid().ToString().Substring(0, 10),
                Positionen = new List<BuchungFilialverschiebungPosition>(),
                DruckeEtikett = false,
                DruckeKarteiKarte = false,
                DruckeLieferschein = false,
                UeberTransferkontoBuchen = ueberTransferkonto
            };

            foreach (var artikel in artikelListe)
            {
                filialverschiebung.Positionen.Add(_ErstellePosition(artikel));
            }
            return filialverschiebung;
        }

        private BuchungFilialverschiebungPosition _ErstellePosition(TsfArtikel artikel)
        {
            return new BuchungFilialverschiebungPosition
            {
                VonKeyFiliale = artikel.KeyFiliVon,
                AnKeyFiliale = artikel.KeyFiliAn,
                Buchungsdatum = artikel.BuchungsDatum == DateTime.MinValue
                    ? DatumsBereitsteller.Jetzt()
                    : artikel.BuchungsDatum,
                KeyAaus = artikel.KeyAaus,
                KeyAgru = artikel.KeyAgru,
                Menge = artikel.Menge,
                PosRef = artikel.PosRef
            };
        }

        private IBuchung _ErzeugeEmpfangsbuchungen(ServerParameter serverParameter, IEnumerable<TsfArtikel> artikelliste)
        {
            var empfangsbuchung = new BuchungTransfereingang
            {
                Parameter = serverParameter,
                PcName = _GuidErzeuger.ErzeugeGuid().ToString().Substring(0, 10),
                DruckeLieferschein = false,
                Positionen = new List<BuchungTransfereingangPosition>()
            };
            foreach (var tsfArtikel in artikelliste)
            {
                empfangsbuchung.Positionen.Add(_ErstelleBuchungspositionFuer(tsfArtikel));
            }
            return empfangsbuchung;
        }

        /// <summary>
        /// Unlike in TransfereingangBuchungswandler, ArtikelLieferscheinnummer is an empty string
        /// and BkorBeBwNr and KeyPers are 0 here. The date falls back to the current time when it
        /// is DateTime.MinValue.
        /// </summary>
        private BuchungTransfereingangPosition _ErstelleBuchungspositionFuer(TsfArtikel tsfArtikel)
        {
            return new BuchungTransfereingangPosition
            {
                KeyAgru = tsfArtikel.KeyAgru,
                KeyAaus = tsfArtikel.KeyAaus,
                VonKeyFiliale = tsfArtikel.KeyFiliVon,
                AnKeyFiliale = tsfArtikel.KeyFiliAn,
                ArtikelLieferscheinnummer = string.Empty,
                PosRef = tsfArtikel.PosRef,
                BkorNummer = tsfArtikel.BkorNummer,
                BkorBeBwNr = 0,
                Menge = tsfArtikel.Menge,
                KeyPers = 0,
                Buchungsdatum = tsfArtikel.BuchungsDatum == DateTime.MinValue?DatumsBereitsteller.Jetzt():tsfArtikel.BuchungsDatum
            };
        }
    }
}
