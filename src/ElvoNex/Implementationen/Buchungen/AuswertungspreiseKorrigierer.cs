/*
 * Corrects stored evaluation data after prices change: it compares the prices from the database
 * with the new ones and runs up to two bookings. InitialisiereKorrigierer hands the database
 * access to both sub-correctors; the bookers receive it only if that call came before
 * AktualisiereAuswertungsdaten. Each update call validates its input and keeps it in fields,
 * together with keys read from the first database price's Ek. It runs the VkAuswert correction
 * when anything differs, then the Preislage correction only when the target sales price differs.
 * Booking errors come back in a FehlerObjekt; invalid arguments are thrown as exceptions.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using Implementationen;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class AuswertungspreiseKorrigierer : IAuswertungspreiseKorrigierer
    {
        private readonly IAuswertungspreiseKorrigiererPreislage _AuswertungspreiseKorrigiererPreislage;
        private readonly IAuswertungspreiseKorrigiererVkAuswert _AuswertungspreiseKorrigiererVkAuswert;
        private readonly IAuswertungsPreisAenderungsErmittler _AuswertungsPreisAenderungsErmittler;
        private Artikelpreise _PreiseAusDb;
        private Artikelpreise _NeuePreise;
        private ServerParameter _ServerParameter;
        private IDbZugriff _DbZugriff;
        private int _KeyAgru;
        private byte _KeyAaus;

        /// <summary>
        /// The parameterless constructor wires the concrete sub-correctors and change detector; the
        /// other constructor accepts replacements for all three.
        /// </summary>
        public AuswertungspreiseKorrigierer()
            : this(new AuswertungspreiseKorrigiererPreislage(), new AuswertungspreiseKorrigiererVkAuswert(), new AuswertungsPreisAenderungsErmittler()) { }

        public AuswertungspreiseKorrigierer(IAuswertungspreiseKorrigiererPreislage auswertungspreiseKorrigiererPreislage,
                                             IAuswertungspreiseKorrigiererVkAuswert auswertungspreiseKorrigiererVkAuswert,
                                             IAuswertungsPreisAenderungsErmittler auswertungsPreisAenderungsErmittler)
        {
            _AuswertungspreiseKorrigiererPreislage = auswertungspreiseKorrigiererPreislage;
            _AuswertungspreiseKorrigiererVkAuswert = auswertungspreiseKorrigiererVkAuswert;
            _AuswertungsPreisAenderungsErmittler = auswertungsPreisAenderungsErmittler;
        }

        public void InitialisiereKorrigierer(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
            _AuswertungspreiseKorrigiererPreislage.InitialisiereKorrigierer(_DbZugriff);
            _AuswertungspreiseKorrigiererVkAuswert.InitialisiereKorrigierer(_DbZugriff);
        }

        public FehlerObjekt AktualisiereAuswertungsdaten(ServerParameter serverParameter, Artikelpreise preiseAusDb, Artikelpreise neuePreise)
        {
            _PruefeParameter(serverParameter, preiseAusDb, neuePreise);
            _SpeichereParameterInProperties(serverParameter, preiseAusDb, neuePreise);
            var korrekturErgebnis = new FehlerObjekt();

            // Compares the evaluation and target sales prices and the position counts; when none
            // differs, no booking runs at all.
            if (_SindDiePreiseUnveraendert())
                return korrekturErgebnis;

            korrekturErgebnis.AddRange(_KorrigiereAuswertungsdatenFuerDenVkAuswert());
            // An error from the VkAuswert booking ends the call, so the Preislage booking never
            // runs after a failed first correction.
            if (_EsSindFehlerAufgetreten(korrekturErgebnis))
                return korrekturErgebnis;

            // Example: if only arvk_vk_auswert differs, the general check finds a change and the
            // VkAuswert booking runs, but this check is false, so no Preislage booking follows. If
            // only arvk_vk_soll differs, both bookings run.
            if (_IstVkSollGeaendert())
                korrekturErgebnis.AddRange(_KorrigiereAuswertungsdatenFuerDiePreislagen());

            return korrekturErgebnis;
        }

        private static bool _EsSindFehlerAufgetreten(FehlerObjekt fehlerObjekt)
        {
            return fehlerObjekt.HatFehler();
        }

        private void _PruefeParameter(ServerParameter serverParameter, IArtikelpreise preiseAusDb, IArtikelpreise neuePreise)
        {
            if (serverParameter == null)
                throw new ArgumentNullException("serverParameter");

            if (preiseAusDb == null)
                throw new ArgumentNullException("preiseAusDb");

            // A missing or empty price list raises ArgumentException rather than
            // ArgumentNullException, with the parameter name as message.
            if (preiseAusDb.Preise == null || preiseAusDb.Preise.Count == 0)
                throw new ArgumentException("preiseAusDb");

            // Only the first position of each list is checked for non-null Vk and Ek. For the
            // database prices, that is the position whose Ek supplies the keys.
            if (preiseAusDb.Preise[0].Vk == null || preiseAusDb.Preise[0].Ek == null)
                throw new ArgumentException("preiseAusDb");

            if (neuePreise == null)
                throw new ArgumentNullException("neuePreise");

            if (neuePreise.Preise == null || neuePreise.Preise.Count == 0)
                throw new ArgumentException("neuePreise");

            if (neuePreise.Preise[0].Vk == null || neuePreise.Preise[0].Ek == null)
                throw new ArgumentException("neuePreise");
        }

        private void _SpeichereParameterInProperties(ServerParameter serverParameter, Artikelpreise preiseAusDb, Artikelpreise neuePreise)
        {
            _ServerParameter = serverParameter;
            _PreiseAusDb = preiseAusDb;
            _NeuePreise = neuePreise;
            // Both keys come from the first database price's Ek and are passed unchanged to both
            // sub-correctors; Ek values of other positions are not read.
            _KeyAgru = _PreiseAusDb.Preise[0].Ek.arek_key_agru;
            _KeyAaus = _PreiseAusDb.Preise[0].Ek.arek_key_aaus;
        }

        private bool _IstVkSollGeaendert()
        {
            // This runs the change detector in target-price-only mode and overwrites the fields
            // the detector set during the earlier general check.
            return _AuswertungsPreisAenderungsErmittler.GibtEsVkSollUnterschiedeIn(_NeuePreise.Preise, _PreiseAusDb.Preise);
        }

        private bool _SindDiePreiseUnveraendert()
        {
            return !_AuswertungsPreisAenderungsErmittler.GibtEsUnterschiedeIn(_NeuePreise.Preise, _PreiseAusDb.Preise);
        }

        private FehlerObjekt _KorrigiereAuswertungsdatenFuerDiePreislagen()
        {
            return _AuswertungspreiseKorrigiererPreislage.AktualisiereAuswertungsdaten(_ServerParameter, _KeyAgru, _KeyAaus);
        }

        private FehlerObjekt _KorrigiereAuswertungsdatenFuerDenVkAuswert()
        {
            return _AuswertungspreiseKorrigiererVkAuswert.AktualisiereAuswertungsdaten(_ServerParameter, _KeyAgru, _KeyAaus);
        }
    }
}
