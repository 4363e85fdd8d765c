/*
 * Builds the filter lists used to look up order headers in bkop, matched by supplier order number,
 * optional EDI order number and supplier key. When a supplier order number is given, the two
 * numbers go into one nested group entry of type Where, followed by a separate Where entry on
 * bkop_key_lief. When it is blank or whitespace, both public builders fall back to
 * ErstelleFilterFuerBkopAnd, which returns only flat Where entries. Every single criterion is
 * created by _ErstelleFilterMit, so each comparison uses Operator.Gleich.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class AuftragsFilterErsteller : IAuftragsFilterErsteller
    {
        #region IAuftragsFilterErsteller

        public IList<Filterkriterium> Ermittle(string auftragsnummerLieferant, string auftragsnummer, int keyLief)
        {
            return ErstelleFilterFuerBkop(auftragsnummerLieferant, auftragsnummer, keyLief);
        }

        public IList<Filterkriterium> ErmittleFilterFuerBkopOhneFuehrendeNullen(string auftragsnummerLieferant, string auftragsnummer, int keyLief)
        {
            return ErstelleFilterFuerBkopOhneFuehrendeNullen(auftragsnummerLieferant, auftragsnummer, keyLief);
        }

        /// <summary>
        /// Compares the bkop_auftrag_lief column with its leading zeros stripped against
        /// auftragsnummerLieferant as given, so only the column side loses its zeros.
        /// </summary>
        public IList<Filterkriterium> ErstelleFilterFuerBkopOhneFuehrendeNullen(string auftragsnummerLieferant, string auftragsnummer, int keylief)
        {
            if (string.IsNullOrWhiteSpace(auftragsnummerLieferant))
            {
                return ErstelleFilterFuerBkopAnd(auftragsnummer, keylief);
            }

            List<Filterkriterium> filterFuerAuftragsnummer = new List<Filterkriterium>
            {
                _ErstelleFilterMit("REPLACE((" +
                                        "LTRIM(" +
                                            "REPLACE(bkop_auftrag_lief, '0', ' ')" +
                                        ")" +
                                    "), ' ', '0')", auftragsnummerLieferant, Filtertyp.GruppierungStart)
            };

            if (!string.IsNullOrWhiteSpace(auftragsnummer)) // Auftragsnummer (EDI) kann optional angegeben werden
            {
                filterFuerAuftragsnummer.Add(_ErstelleFilterMit("bkop_auftrag_edi", auftragsnummer, Filtertyp.GruppierungStart));
            }

            // Returns two entries: the group, whose FilterListe holds one or two GruppierungStart
            // criteria, and the supplier key criterion.
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Where,
                    Operator = Operator.Gleich,
                    FilterListe = filterFuerAuftragsnummer
                },
                _ErstelleFilterMit("bkop_key_lief", keylief, Filtertyp.Where)
            };
        }

        public IList<Filterkriterium> ErstelleFilterFuerBkop(string auftragsnummerLieferant, string auftragsnummer, int keylief)
        {
            if (string.IsNullOrWhiteSpace(auftragsnummerLieferant))
            {
                return ErstelleFilterFuerBkopAnd(auftragsnummer, keylief);
            }

            List<Filterkriterium> filterFuerAuftragsnummer = new List<Filterkriterium> { _ErstelleFilterMit("bkop_auftrag_lief", auftragsnummerLieferant, Filtertyp.GruppierungStart) };

            if (!string.IsNullOrWhiteSpace(auftragsnummer)) // Auftragsnummer (EDI) kann optional angegeben werden
            {
                filterFuerAuftragsnummer.Add(_ErstelleFilterMit("bkop_auftrag_edi", auftragsnummer, Filtertyp.GruppierungStart));
            }

            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Where,
                    Operator = Operator.Gleich,
                    FilterListe = filterFuerAuftragsnummer
                },
                _ErstelleFilterMit("bkop_key_lief", keylief, Filtertyp.Where)
            };
        }

        #endregion IAuftragsFilterErsteller

        #region Hilfsmethoden

        /// <summary>
        /// Wert is object so that both string order numbers and the int supplier key fit.
        /// </summary>
        private Filterkriterium _ErstelleFilterMit(string tabellenfeld, object wert, Filtertyp typ)
        {
            return new Filterkriterium
            {
                Filtertyp = typ,
                Operator = Operator.Gleich,
                Tabellenfeld = tabellenfeld,
                Wert = wert
            };
        }

        /// <summary>
        /// Returns one or two Where entries. Example: ("", 7) gives only bkop_key_lief = 7, while
        /// ("A1", 7) adds bkop_auftrag_edi = "A1" before it.
        /// </summary>
        public IList<Filterkriterium> ErstelleFilterFuerBkopAnd(string auftragsnummer, int keylief)
        {
            List<Filterkriterium> filterListe = new List<Filterkriterium>();

            if (!string.IsNullOrWhiteSpace(auftragsnummer))
            {
                filterListe.Add(_ErstelleFilterMit("bkop_auftrag_edi", auftragsnummer, Filtertyp.Where));
            }

            filterListe.Add(_ErstelleFilterMit("bkop_key_lief", keylief, Filtertyp.Where));

            return filterListe;
        }

        #endregion Hilfsmethoden
    }
}
