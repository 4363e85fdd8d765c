/*
 * Builds a BuchungWareneingang with one position from a WareneingangParameter. Erstelle stores the
 * parameter in a field that the private helpers then read. When BestNr is zero or less, current
 * prices are first fetched through the price mapper and written into that same parameter object;
 * otherwise the prices it already holds are used. The finished booking goes through the
 * Buchungsabgleicher before it is returned.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Implementationen.Buchungen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using Implementationen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class WareneingangWebServiceParameterErsteller : IWareneingangWebServiceParameterErsteller
    {
        #region private Felder & Eigenschaften

        private readonly IWebServiceArtikelpreiseMapper _WebServiceArtikelpreiseMapper;
        /// <summary>
        /// Set by each Erstelle call and read by every helper, so two calls running at once on one
        /// instance would share it.
        /// </summary>
        private WareneingangParameter _WareneingangParameter;
        private readonly IWareneingangBuchungsabgleicher _WareneingangBuchungsabgleicher;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// The parameterless constructor wires in a new WebServiceArtikelpreiseMapper and a new
        /// WareneingangBuchungsabgleicher; the other constructor takes both from the caller.
        /// </summary>
        public WareneingangWebServiceParameterErsteller()
            : this(new WebServiceArtikelpreiseMapper(), new WareneingangBuchungsabgleicher())
        {
        }

        public WareneingangWebServiceParameterErsteller(IWebServiceArtikelpreiseMapper webServiceArtikelpreiseMapper, IWareneingangBuchungsabgleicher wareneingangBuchungsabgleicher)
        {
            _WebServiceArtikelpreiseMapper = webServiceArtikelpreiseMapper;
            _WareneingangBuchungsabgleicher = wareneingangBuchungsabgleicher;
        }

        #endregion

        #region Interface-Implementierungen

        public IBuchungWareneingang Erstelle(WareneingangParameter wareneingangParameter)
        {
            _UebernehmeParameter(wareneingangParameter);

            // A BestNr of 0 or less takes the standard-price path. A BestNr of 4711 builds the
            // booking straight from the prices already in the parameter.
            BuchungWareneingang result = _GibtEsKeineOffenenBestellungen() ? _ErstelleBuchungMitStandardPreisen() : _ErstelleBuchung();
            
            // GleicheAb works on the same object that is then returned, so anything it changes
            // ends up in the result.
            _WareneingangBuchungsabgleicher.GleicheAb(result);
            
            return result;
        }
        #endregion

        #region private Methoden

        private bool _GibtEsKeineOffenenBestellungen()
        {
            // Zero and negative BestNr values both count as having no open orders.
            return _WareneingangParameter.BestNr <= 0;
        }

        private BuchungWareneingang _ErstelleBuchungMitStandardPreisen()
        {
            // The price lookup uses the article's grps_pos_ref, while the booked position later
            // uses the parameter's PosRef. aaus_key_aaus and grps_pos_ref are narrowed to byte for
            // the query.
            var preisPosition = _WebServiceArtikelpreiseMapper.HoleAktuellePreise(_WareneingangParameter.ServerParameter,
                                                                                  _WareneingangParameter.Artikel.agru_key_agru,
                                                                                  (byte) _WareneingangParameter.Artikel.aaus_key_aaus,
                                                                                  _WareneingangParameter.KeyFili, (byte) _WareneingangParameter.Artikel.grps_pos_ref);
            // Overwrites fields of the caller's parameter object, so after Erstelle that object
            // holds the looked-up prices.
            _UebernehmeArtikelPreiseAus(preisPosition);
            
            return _ErstelleBuchungsObjekt();
        }

        private BuchungWareneingang _ErstelleBuchung()
        {
            return _ErstelleBuchungsObjekt();
        }

        private void _UebernehmeParameter(WareneingangParameter wareneingangParameter)
        {
            _WareneingangParameter = wareneingangParameter;
        }

        private void _UebernehmeArtikelPreiseAus(PreisPosition preisPosition)
        {
            // LfdNr is fixed to 1 only on this path; when a BestNr is given, the caller's LfdNr is
            // kept.
            _WareneingangParameter.LfdNr = 1;
            // Missing net or gross purchase prices and target sales prices become 0; if no price
            // row was found, Ek and Vk are empty and every price becomes 0.
            _WareneingangParameter.EkNetto = preisPosition.Ek.arek_netto ?? 0;
            _WareneingangParameter.EkBrutto = preisPosition.Ek.arek_brutto ?? 0;
            _WareneingangParameter.VkSoll = preisPosition.Vk.arvk_vk_soll ?? 0;
            // EkKosten and VkAkt are copied without a fallback and take whatever the fetched Ek
            // and Vk hold.
            _WareneingangParameter.EkKosten = preisPosition.Ek.arek_kosten;
            _WareneingangParameter.VkAkt = preisPosition.Vk.arvk_vk_akt;
        }

        /// <summary>
        /// Header values come from the parameter and its ServerParameter. A missing EingangsDatum
        /// becomes the current local time, RechnungsNr is empty, Rechnungsdatum comes from
        /// DatumsHelper.Jetzt and every option flag is false.
        /// </summary>
        private BuchungWareneingang _ErstelleBuchungsObjekt()
        {
            return new BuchungWareneingang
                                               {
                                                   Parameter = _WareneingangParameter.ServerParameter, 
                                                   Mandant = _WareneingangParameter.ServerParameter.Mandant,
                                                   Editor = _WareneingangParameter.ServerParameter.Editor,
                                                   KeyAgru = _WareneingangParameter.Artikel.agru_key_agru,
                                                   KeyAaus = (byte) _WareneingangParameter.Artikel.aaus_key_aaus,
                                                   EingangsDatum = _WareneingangParameter.EingangsDatum ?? DateTime.Now,
                                                   LieferscheinNr = _WareneingangParameter.OrderNr,
                                                   RechnungsNr = "",
                                                   Rechnungsdatum = DatumsHelper.Jetzt(),
                                                   DisposNichtReduzieren = false,
                                                   Beig = null,
                                                   Valuta = 0,
                                                   UvpAktivieren = false, 
                                                   RestDisposStornieren = false,
                                                   SaisonFortSchreiben = false, 
                                                   DisposSindAbgeglichen = false,
                                                   Positionen = _ErstelleWareneingangPositionen()
                                               };
        }

        /// <summary>
        /// Returns a list holding exactly one position. A null KeyAkez is stored as 0, and PosRef
        /// is narrowed to byte.
        /// </summary>
        private List<BuchungWareneingangPosition> _ErstelleWareneingangPositionen()
        {
            var result = new List<BuchungWareneingangPosition>();
            result.Add(new BuchungWareneingangPosition
                           {
                               KeyFili = _WareneingangParameter.KeyFili,
                               PosRef = (byte)_WareneingangParameter.PosRef,
                               BestNr = _WareneingangParameter.BestNr,
                               LfdNr = _WareneingangParameter.LfdNr,
                               Menge = _WareneingangParameter.Menge,
                               EkNetto = _WareneingangParameter.EkNetto,
                               EkBrutto = _WareneingangParameter.EkBrutto,
                               VkAkt = _WareneingangParameter.VkAkt,
                               VkSoll = _WareneingangParameter.VkSoll,
                               EkKosten = _WareneingangParameter.EkKosten,
                               KeyVert = _WareneingangParameter.KeyVert,
                               KeyAkez = _WareneingangParameter.KeyAkez ?? 0
                           }
                );
            return result;
        }


        #endregion
    }
}
