/*
 * Gives every PreisPosition's Vk a Preislage: arvk_prlg is set to the constant "1", and
 * arvk_key_prlp to the lowest prlp_key_prlp whose prlp_preis exceeds that position's arvk_vk_soll.
 * The prlp rows are loaded through an IPrlpService with the filter prlp_prlg = "1", and that
 * service must first be initialised with a db access via InitialisierePreislagenSetzer. The
 * parameters, positions and loaded rows of a call are kept in fields, so each call overwrites the
 * previous call's state.
 */
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.Buchungen
{
    public class PreislagenSetzer : IPreislagenSetzer
    {
        /// <summary>
        /// Serves both as the filter value for prlp_prlg and as the value written into arvk_prlg.
        /// </summary>
        private const string _Preislage = "1";
        private ServerParameter _ServerParameter;
        private ObservableCollection<PreisPosition> _PreisPositionen;
        private readonly IPrlpService _PrlpImplementation;
        private List<Filterkriterium> _PreislagenFilter;
        private ObservableCollection<Prlp> _Preislagen;

        public PreislagenSetzer()
        {
            _PrlpImplementation = new PrlpImplementation();
        }

        public PreislagenSetzer(IPrlpService prlpImplementation)
        {
            _PrlpImplementation = prlpImplementation;
        }

        public void InitialisierePreislagenSetzer(IDbZugriff dbZugriff)
        {
            this._PrlpImplementation.InitialisiereImplementation(dbZugriff);
        }

        public void SetzePreislagenIn(ServerParameter serverParameter, ObservableCollection<PreisPosition> preisPositionen)
        {
            // A null or empty collection returns before serverParameter is checked, so a null
            // serverParameter throws only when positions are given.
            if (_WurdenKeinePreiseUebergeben(preisPositionen))
            {
                return;
            }

            _PruefeServerParameter(serverParameter);

            _SpeichereDieParameterInProperties(serverParameter, preisPositionen);

            _LiesDiePreislagenPositionenAusDerDatenbank();

            // When no prlp rows are found, the positions are left unchanged.
            if (_WurdenKeinePreislagenPositionenGefunden())
            {
                return;
            }

            _SetzeDiePreislagenInDenPreisPositionen();
        }

        private static bool _WurdenKeinePreiseUebergeben(ObservableCollection<PreisPosition> preisPositionen)
        {
            return preisPositionen == null || preisPositionen.Count == 0;
        }

        private static void _PruefeServerParameter(ServerParameter serverParameter)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }
        }

        private void _SpeichereDieParameterInProperties(ServerParameter serverParameter, ObservableCollection<PreisPosition> preisPositionen)
        {
            _ServerParameter = serverParameter;
            _PreisPositionen = preisPositionen;
        }

        private void _LiesDiePreislagenPositionenAusDerDatenbank()
        {
            _DefiniereFilterFuerDiePreislagen();
            _Preislagen = _PrlpImplementation.HoleAlleFuerFilter(_ServerParameter, _PreislagenFilter);
        }

        private bool _WurdenKeinePreislagenPositionenGefunden()
        {
            return _Preislagen == null || _Preislagen.Count == 0;
        }

        private void _DefiniereFilterFuerDiePreislagen()
        {
            _PreislagenFilter = new List<Filterkriterium>
                                {
                                    new Filterkriterium
                                        {
                                            Filtertyp = Filtertyp.Equal,
                                            Operator = Operator.Gleich,
                                            Tabellenfeld = "prlp_prlg",
                                            Wert = _Preislage
                                        }
                                };
        }

        private void _SetzeDiePreislagenInDenPreisPositionen()
        {
            foreach (var preisPosition in _PreisPositionen)
            {
                preisPosition.Vk.arvk_prlg = _Preislage;
                preisPosition.Vk.arvk_key_prlp = _BestimmePreislagenPositionFuer(preisPosition);
            }
        }

        /// <summary>
        /// Example: prlp rows (key 1, preis 10), (key 2, preis 20) and (key 3, preis 50) with
        /// vk_soll 20 give key 3, since only 50 exceeds 20. A vk_soll of 60 matches none and falls
        /// back to the largest key, 3.
        /// </summary>
        private byte _BestimmePreislagenPositionFuer(PreisPosition preisPosition)
        {
            var prlp = _ErmittleDiePassendePreislagenPosition(preisPosition);

            if (!_WennEinePositionErmitteltWurde(prlp))
            {
                return _GibDieGroesstePreislagenPositionZurueck();
            }

            return _GibDiesePreislagenPositionZurueck(prlp);
        }

        private Prlp _ErmittleDiePassendePreislagenPosition(PreisPosition preisPosition)
        {
            // The comparison is strict, so a preis equal to vk_soll does not match; among matching
            // rows the lowest key wins, not the lowest price.
            return _Preislagen.Where(x => x.prlp_preis > preisPosition.Vk.arvk_vk_soll)
                              .OrderBy(x => x.prlp_key_prlp)
                              .FirstOrDefault();
        }

        private static bool _WennEinePositionErmitteltWurde(Prlp prlp)
        {
            return prlp != null;
        }

        private static byte _GibDiesePreislagenPositionZurueck(Prlp prlp)
        {
            return prlp.prlp_key_prlp;
        }

        private byte _GibDieGroesstePreislagenPositionZurueck()
        {
            // _Preislagen is non-empty here because SetzePreislagenIn returns earlier when no rows
            // were loaded, so Max never sees an empty sequence.
            return _Preislagen.Max(x => x.prlp_key_prlp);
        }
    }
}
