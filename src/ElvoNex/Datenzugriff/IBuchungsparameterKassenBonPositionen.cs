/*
 * Declares every value of one KassenBonPositionen booking, and
 * BuchungsparameterKassenBonPositionen implements it one to one. The members use the snake-case
 * names as they stand, plus a few differently styled ones such as nKabpAgruPrwert, cKabpAgruPrae
 * and lPraemienberechnet. Any member added or changed here must be added to or changed in the
 * implementing class as well.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterKassenBonPositionen
    {
        int kabp_key_fili { get; set; }

        int kabp_kasse { get; set; }

        int kabp_key_kast { get; set; }

        int kabp_bonnr { get; set; }

        int kabp_bonpos { get; set; }

        int kabp_key_pers { get; set; }

        string kabp_bezeichnung { get; set; }

        int kabp_posart { get; set; }

        string kabp_warengrp { get; set; }

        string kabp_anr { get; set; }

        int kabp_key_agru { get; set; }

        byte kabp_key_aaus { get; set; }

        byte kabp_pos_ref { get; set; }

        string kabp_groesse { get; set; }

        /// <summary>
        /// The amount values are decimal?, so an implementer can leave them null instead of 0.
        /// </summary>
        decimal? kabp_menge { get; set; }

        decimal? kabp_vk_soll { get; set; }

        decimal? kabp_vk_akt { get; set; }

        decimal? kabp_rabatt { get; set; }

        decimal? kabp_mwst { get; set; }

        decimal? kabp_gesamt { get; set; }

        string kabp_redgru { get; set; }

        string kabp_reklgru { get; set; }

        bool kabp_set { get; set; }

        string kabp_eingabe { get; set; }

        int kabp_status { get; set; }

        string kabp_fehler { get; set; }

        decimal? kabp_rabatt_betrag { get; set; }

        decimal? kabp_mwst_betrag { get; set; }

        DateTime? kabp_datumbis { get; set; }

        string kabp_memo1 { get; set; }

        string kabp_memo2 { get; set; }

        /// <summary>
        /// kabp_editdat is the only date that is not nullable.
        /// </summary>
        DateTime kabp_editdat { get; set; }

        decimal? kabp_vkakt_hauswaer { get; set; }

        decimal? kabp_vksoll_hauswaer { get; set; }

        string referenz { get; set; }

        /// <summary>
        /// The awal_ keys are nullable, unlike the matching int values in
        /// IBuchungsparameterAuswahlRuecknahme.
        /// </summary>
        int? awal_key_fili { get; set; }

        int? awal_kasse { get; set; }

        int? awal_key_kast { get; set; }

        int? awal_bonnr { get; set; }

        int? awal_bonpos { get; set; }

        decimal? nKabpAgruPrwert { get; set; }

        string cKabpAgruPrae { get; set; }

        /// <summary>
        /// lPraemienberechnet is a bool beside the nullable nKabpAgruPrwert and the string
        /// cKabpAgruPrae.
        /// </summary>
        bool lPraemienberechnet { get; set; }

        decimal? kabp_vk_ist { get; set; }

        decimal? kabp_vkist_hauswaer { get; set; }

        decimal? kabp_rundung { get; set; }

        decimal? kabp_rundung_mwst { get; set; }

        decimal? kabp_vkist_gesamt { get; set; }

        decimal? kabp_mwst_gesamt { get; set; }

        decimal? kabp_vk_vksoll { get; set; }

        bool kabp_direktbuchung { get; set; }

        bool kabp_zugabe { get; set; }

        string kabp_tbst_was { get; set; }

        string kabp_tbst_wo { get; set; }

        bool kabp_hat_ersatz { get; set; }

        string kabp_retourennummer { get; set; }

        bool kabp_lagerretoure { get; set; }

        bool kabp_gwv { get; set; }

        /// <summary>
        /// kabp_mwst_typ is a plain int, while kabp_mwst and kabp_mwst_betrag are nullable
        /// decimals.
        /// </summary>
        int kabp_mwst_typ { get; set; }

        decimal? kabp_basispreis { get; set; }
    }
}
