/*
 * Carries the input values for one KassenBonPositionen booking as a plain mutable object that
 * callers fill and pass on through IBuchungsparameterKassenBonPositionen. Every member is an
 * auto-property with no checks or logic, so any validation happens wherever the values are
 * consumed. The property names and types must match the interface exactly; renaming one here
 * without renaming it there breaks the build.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_kassenbonpositionen.
    /// </summary>
    public class BuchungsparameterKassenBonPositionen : IBuchungsparameterKassenBonPositionen
    {
        /// <summary>
        /// The first five int keys (kabp_key_fili, kabp_kasse, kabp_key_kast, kabp_bonnr,
        /// kabp_bonpos) default to 0 when not set, and nothing here rejects that value.
        /// </summary>
        public int kabp_key_fili { get; set; }

        public int kabp_kasse { get; set; }

        public int kabp_key_kast { get; set; }

        public int kabp_bonnr { get; set; }

        public int kabp_bonpos { get; set; }

        public int kabp_key_pers { get; set; }

        public string kabp_bezeichnung { get; set; }

        public int kabp_posart { get; set; }

        public string kabp_warengrp { get; set; }

        public string kabp_anr { get; set; }

        public int kabp_key_agru { get; set; }

        public byte kabp_key_aaus { get; set; }

        public byte kabp_pos_ref { get; set; }

        public string kabp_groesse { get; set; }

        /// <summary>
        /// The decimal? amounts stay null until assigned, so a consumer can tell an unset amount
        /// from an explicit 0.
        /// </summary>
        public decimal? kabp_menge { get; set; }

        public decimal? kabp_vk_soll { get; set; }

        public decimal? kabp_vk_akt { get; set; }

        public decimal? kabp_rabatt { get; set; }

        public decimal? kabp_mwst { get; set; }

        public decimal? kabp_gesamt { get; set; }

        public string kabp_redgru { get; set; }

        public string kabp_reklgru { get; set; }

        public bool kabp_set { get; set; }

        public string kabp_eingabe { get; set; }

        public int kabp_status { get; set; }

        public string kabp_fehler { get; set; }

        public decimal? kabp_rabatt_betrag { get; set; }

        public decimal? kabp_mwst_betrag { get; set; }

        public DateTime? kabp_datumbis { get; set; }

        public string kabp_memo1 { get; set; }

        public string kabp_memo2 { get; set; }

        /// <summary>
        /// kabp_editdat is not nullable, so an unset value is DateTime.MinValue rather than null,
        /// unlike kabp_datumbis above.
        /// </summary>
        public DateTime kabp_editdat { get; set; }

        public decimal? kabp_vkakt_hauswaer { get; set; }

        public decimal? kabp_vksoll_hauswaer { get; set; }

        public string referenz { get; set; }

        /// <summary>
        /// The awal_ fields are all nullable ints, so a position may leave the whole group null.
        /// </summary>
        public int? awal_key_fili { get; set; }

        public int? awal_kasse { get; set; }

        public int? awal_key_kast { get; set; }

        public int? awal_bonnr { get; set; }

        public int? awal_bonpos { get; set; }

        public decimal? nKabpAgruPrwert { get; set; }

        public string cKabpAgruPrae { get; set; }

        public bool lPraemienberechnet { get; set; }

        public decimal? kabp_vk_ist { get; set; }

        public decimal? kabp_vkist_hauswaer { get; set; }

        public decimal? kabp_rundung { get; set; }

        public decimal? kabp_rundung_mwst { get; set; }

        public decimal? kabp_vkist_gesamt { get; set; }

        public decimal? kabp_mwst_gesamt { get; set; }

        public decimal? kabp_vk_vksoll { get; set; }

        /// <summary>
        /// The bool flags default to false when not set.
        /// </summary>
        public bool kabp_direktbuchung { get; set; }

        public bool kabp_zugabe { get; set; }

        public string kabp_tbst_was { get; set; }

        public string kabp_tbst_wo { get; set; }

        public bool kabp_hat_ersatz { get; set; }

        public string kabp_retourennummer { get; set; }

        public bool kabp_lagerretoure { get; set; }

        public bool kabp_gwv { get; set; }

        public int kabp_mwst_typ { get; set; }

        public decimal? kabp_basispreis { get; set; }
    }
}
