/*
 * Books a branch transfer for stock returns through the stored procedure
 * dbo.SWR_Buche_Filialverschiebung_fuer_LagerRetouren. Execute checks the parameters first. It
 * then has the table creator build and fill a temporary table through _DbZugriff, and only after
 * that calls the procedure with the booking values and that table's name. Each returned row is
 * read as a return position key, and the keys are collected into the booking result.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class AusfuehrerLagerRetourenFilialverschiebung : SpAusfuehrerMitErgebnis<BuchungsrueckgabewertLagerRetourenFilialverschiebung, IBuchungsparameterLagerRetourenFilialverschiebung, BuchungsergebnisLagerRetourenFilialverschiebung>, IAusfuehrerLagerRetourenFilialverschiebung
    {
        private readonly ITabellenErstellerLagerRetourenFilialverschiebung _TabellenErstellerLagerRetourenFilialverschiebung;

        public AusfuehrerLagerRetourenFilialverschiebung()
        {
            _TabellenErstellerLagerRetourenFilialverschiebung = new TabellenErstellerLagerRetourenFilialverschiebung();
        }

        public AusfuehrerLagerRetourenFilialverschiebung(IDbZugriff dbZugriff) : this(dbZugriff, new TabellenErstellerLagerRetourenFilialverschiebung())
        {
        }

        public AusfuehrerLagerRetourenFilialverschiebung(IDbZugriff dbZugriff, ITabellenErstellerLagerRetourenFilialverschiebung tabellenErstellerLagerRetourenFilialverschiebung) : base(dbZugriff)
        {
            _TabellenErstellerLagerRetourenFilialverschiebung = tabellenErstellerLagerRetourenFilialverschiebung;
        }
        public AusfuehrerLagerRetourenFilialverschiebung(IAbfragenAusfuehrer abfrage, ITabellenErstellerLagerRetourenFilialverschiebung tabellenErstellerLagerRetourenFilialverschiebung) : base(abfrage)
        {
            _TabellenErstellerLagerRetourenFilialverschiebung = tabellenErstellerLagerRetourenFilialverschiebung;
        }
        /// <summary>
        /// Sets _DbZugriff directly while the base receives the query executor, so table creation
        /// and the procedure call can each be given their own access object.
        /// </summary>
        public AusfuehrerLagerRetourenFilialverschiebung(IDbZugriff dbZugriff, IAbfragenAusfuehrer abfrage, ITabellenErstellerLagerRetourenFilialverschiebung tabellenErstellerLagerRetourenFilialverschiebung) : base(abfrage)
        {
            _DbZugriff = dbZugriff;
            _TabellenErstellerLagerRetourenFilialverschiebung = tabellenErstellerLagerRetourenFilialverschiebung;
        }

        /// <summary>
        /// The order matters: the table must exist and be filled before the procedure is called
        /// with its name.
        /// </summary>
        public override BuchungsergebnisLagerRetourenFilialverschiebung Execute(ServerParameter serverParameter, IBuchungsparameterLagerRetourenFilialverschiebung parameter)
        {
            _PruefeParameter(serverParameter, parameter);
            _BereiteBuchungVor(serverParameter, parameter);
            return _FuehreAufrufDurch(serverParameter, _ErzeugeParameter(serverParameter, parameter));
        }

        /// <summary>
        /// Each value is passed unchanged under the name the procedure call uses, prefixed vi, vc,
        /// vl, vn or vd; renaming a procedure parameter means changing the matching string here.
        /// </summary>
        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterLagerRetourenFilialverschiebung buchungsparameter)
        {
            return new IDataParameter[]
            {
                _Abfrage.ErzeugeParameter("@viMandant", buchungsparameter.Mandant),
                _Abfrage.ErzeugeParameter("@viEditor", buchungsparameter.Editor),
                _Abfrage.ErzeugeParameter("@vcTableName", _TabellenErstellerLagerRetourenFilialverschiebung.Tabellenname),
                _Abfrage.ErzeugeParameter("@viKeyLief", buchungsparameter.KeyLief),
                _Abfrage.ErzeugeParameter("@vlKundeHatErsatz", buchungsparameter.KundeHatErsatz),
                _Abfrage.ErzeugeParameter("@vcBemerkung", buchungsparameter.Bemerkung),
                _Abfrage.ErzeugeParameter("@viKuerzelWo", buchungsparameter.KuerzelWo),
                _Abfrage.ErzeugeParameter("@viKuerzelGrund", buchungsparameter.KuerzelGrund),
                _Abfrage.ErzeugeParameter("@viKuerzelWunsch", buchungsparameter.KuerzelWunsch),
                _Abfrage.ErzeugeParameter("@vnEkNetto", buchungsparameter.EkNetto),
                _Abfrage.ErzeugeParameter("@vnEkBrutto", buchungsparameter.EkBrutto),
                _Abfrage.ErzeugeParameter("@vnEkKosten", buchungsparameter.EkKosten),
                _Abfrage.ErzeugeParameter("@vnVkIstBrutto", buchungsparameter.VkIstBrutto),
                _Abfrage.ErzeugeParameter("@vlVertrauenslimit", buchungsparameter.Vertrauenslimit),
                _Abfrage.ErzeugeParameter("@vlBestandReduzieren", buchungsparameter.BestandReduzieren),
                _Abfrage.ErzeugeParameter("@viKeyFiliBestand", buchungsparameter.KeyFiliBestand),
                _Abfrage.ErzeugeParameter("@vcVersandart", buchungsparameter.Versandart),
                _Abfrage.ErzeugeParameter("@vnVersandkosten", buchungsparameter.Versandkosten),
                _Abfrage.ErzeugeParameter("@vcLieferscheinNr", buchungsparameter.LieferscheinNr),
                _Abfrage.ErzeugeParameter("@vcRechnungsNr", buchungsparameter.RechnungsNr),
                _Abfrage.ErzeugeParameter("@vcErsatztext", buchungsparameter.Ersatztext),
                _Abfrage.ErzeugeParameter("@vnSonstiges1", buchungsparameter.Sonstiges1),
                _Abfrage.ErzeugeParameter("@vnSonstiges2", buchungsparameter.Sonstiges2),
                _Abfrage.ErzeugeParameter("@vdWeDatum", buchungsparameter.WeDatum),
                _Abfrage.ErzeugeParameter("@vdAnlagedatum", buchungsparameter.Anlagedatum),
                _Abfrage.ErzeugeParameter("@vdErledigungsdatum", buchungsparameter.Erledigungsdatum),
                _Abfrage.ErzeugeParameter("@vlIstRetoure", buchungsparameter.IstRetoure),
                _Abfrage.ErzeugeParameter("@vlIstReklamation", buchungsparameter.IstReklamation)
            };
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_Buche_Filialverschiebung_fuer_LagerRetouren";
        }

        /// <summary>
        /// Runs through _DbZugriff, not _Abfrage, with the full booking parameters, so the table
        /// content comes from the parameter object rather than from this array.
        /// </summary>
        private void _BereiteBuchungVor(ServerParameter serverParameter, IBuchungsparameterLagerRetourenFilialverschiebung parameter)
        {
            _TabellenErstellerLagerRetourenFilialverschiebung.ErstelleUndFuelleTemporaereTabelle(serverParameter, _DbZugriff, parameter);
        }

        /// <summary>
        /// Keys keep the order of the returned rows. Buchungsfehler is always a new FehlerObjekt
        /// here, so errors are not read from the rows.
        /// </summary>
        protected override BuchungsergebnisLagerRetourenFilialverschiebung _ErzeugeRueckgabewert(IList<BuchungsrueckgabewertLagerRetourenFilialverschiebung> liste)
        {
            return new BuchungsergebnisLagerRetourenFilialverschiebung()
            {
                Buchungsfehler = new FehlerObjekt(),
                SchluesselRetourenpositionen = liste.Select(x => x.SchluesselRetourenPosition).ToList()
            };
        }

        /// <summary>
        /// Each returned row has to have an int column named KeyRvwp.
        /// </summary>
        protected override BuchungsrueckgabewertLagerRetourenFilialverschiebung _ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new BuchungsrueckgabewertLagerRetourenFilialverschiebung
            {
                SchluesselRetourenPosition = _ErmittleWert<int>(datensatz, "KeyRvwp")
            };
        }
    }
}
