/*
 * Books a single receipt position by copying the booking's fields one to one into the kabp_ and
 * awal_ parameter fields. Sale price, rounding, rounding VAT and the two line totals are derived
 * from other fields when the booking leaves them empty. The order of these steps matters, because
 * later totals read values set earlier on the parameter object.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherKassenBonPositionen :
        BucherBasis<IBuchungKassenBonPositionen,
                    IBuchungsparameterKassenBonPositionen,
                    BuchungsergebnisKassenBonPositionen,
                    IAusfuehrerKassenBonPositionen>
    {
        public BucherKassenBonPositionen(IBuchungKassenBonPositionen buchung) 
            : base(buchung)
        { }

        public BucherKassenBonPositionen(IBuchungKassenBonPositionen buchung,
                                         IBuchungsparameterKassenBonPositionen buchungsparameter, 
                                         IAusfuehrerKassenBonPositionen spAusfuehrer) 
            : base(buchung, buchungsparameter, spAusfuehrer)
        { }

        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            // A new executor bound to dbZugriff is always created here. An executor passed to the
            // three-argument constructor does not survive this call.
            _SpAusfuehrer = new AusfuehrerKassenBonPositionen(dbZugriff);
        }

        protected override void _ErzeugeBuchungsparameter()
        {
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterKassenBonPositionen();
            }

            // The values up to lPraemienberechnet are plain copies. Only the totals from
            // kabp_vk_ist on can be derived.
            _Buchungsparameter.kabp_key_fili = _Buchung.KeyFili;
            _Buchungsparameter.kabp_kasse = _Buchung.Kasse;
            _Buchungsparameter.kabp_key_kast = _Buchung.KeyKast;
            _Buchungsparameter.kabp_bonnr = _Buchung.BonNr;
            _Buchungsparameter.kabp_bonpos = _Buchung.BonPos;
            _Buchungsparameter.kabp_key_pers = _Buchung.KeyPers;
            _Buchungsparameter.kabp_bezeichnung = _Buchung.Bezeichnung;
            _Buchungsparameter.kabp_posart = _Buchung.PosArt;
            _Buchungsparameter.kabp_warengrp = _Buchung.Warengrp;
            _Buchungsparameter.kabp_anr = _Buchung.ArtikelNr;
            _Buchungsparameter.kabp_key_agru = _Buchung.KeyAgru;
            _Buchungsparameter.kabp_key_aaus = _Buchung.KeyAaus;
            _Buchungsparameter.kabp_pos_ref = _Buchung.PosRef;
            _Buchungsparameter.kabp_groesse = _Buchung.Groesse;
            _Buchungsparameter.kabp_menge = _Buchung.Menge;
            _Buchungsparameter.kabp_vk_soll = _Buchung.VkSoll;
            _Buchungsparameter.kabp_vk_akt = _Buchung.VkAkt;
            _Buchungsparameter.kabp_rabatt = _Buchung.Rabatt;
            _Buchungsparameter.kabp_mwst = _Buchung.MwSt;
            _Buchungsparameter.kabp_gesamt = _Buchung.Gesamt;
            _Buchungsparameter.kabp_redgru = _Buchung.Reduzierungsgrund;
            _Buchungsparameter.kabp_reklgru = _Buchung.Reklamationsgrund;
            _Buchungsparameter.kabp_set = _Buchung.Set;
            _Buchungsparameter.kabp_eingabe = _Buchung.Eingabe;
            _Buchungsparameter.kabp_status = _Buchung.Status;
            _Buchungsparameter.kabp_fehler = _Buchung.Fehler;
            _Buchungsparameter.kabp_rabatt_betrag = _Buchung.RabattBetrag;
            _Buchungsparameter.kabp_mwst_betrag = _Buchung.MwStBetrag;
            _Buchungsparameter.kabp_datumbis = _Buchung.DatumBis;
            _Buchungsparameter.kabp_memo1 = _Buchung.Memo1;
            _Buchungsparameter.kabp_memo2 = _Buchung.Memo2;
            _Buchungsparameter.kabp_editdat = _Buchung.Editdat;
            _Buchungsparameter.kabp_vkakt_hauswaer = _Buchung.VkAktHauswaer;
            _Buchungsparameter.kabp_vksoll_hauswaer = _Buchung.VkSollHauswaer;
            _Buchungsparameter.referenz = _Buchung.Referenz;
            _Buchungsparameter.awal_key_fili = _Buchung.AwalKeyFili;
            _Buchungsparameter.awal_kasse = _Buchung.AwalKasse;
            _Buchungsparameter.awal_key_kast = _Buchung.AwalKeyKast;
            _Buchungsparameter.awal_bonnr = _Buchung.AwalBonNr;
            _Buchungsparameter.awal_bonpos = _Buchung.AwalBonPos;
            _Buchungsparameter.nKabpAgruPrwert = _Buchung.AgruPraemienWert;
            _Buchungsparameter.cKabpAgruPrae = _Buchung.AgruPraemien;
            _Buchungsparameter.lPraemienberechnet = _Buchung.PraemienBerechnet;
            // A VkIst of 0 or null falls back to VkAkt. For example, VkIst null and VkAkt 9.99
            // gives 9.99.
            _Buchungsparameter.kabp_vk_ist = _Buchung.VkIst == 0 || _Buchung.VkIst == null ? _Buchung.VkAkt : _Buchung.VkIst;
            _Buchungsparameter.kabp_vkist_hauswaer = _Buchung.VkIstHauswaer == 0 || _Buchung.VkIstHauswaer == null ? _Buchung.VkAktHauswaer : _Buchung.VkIstHauswaer;
            // Without a given Rundung, the rounding is the gap between the total and quantity
            // times price. For example, Gesamt 20.00, Menge 2 and VkAkt 9.99 give 0.02.
            _Buchungsparameter.kabp_rundung = _Buchung.Rundung ?? _Buchung.Gesamt - (_Buchung.Menge * _Buchung.VkAkt);
            // A null rounding or VAT rate counts as 0 in the calculations below.
            decimal rundung = _Buchungsparameter.kabp_rundung ?? 0;
            decimal mwst = _Buchungsparameter.kabp_mwst ?? 0;
            // This is the VAT share contained in the gross rounding. For example, rounding 1.19 at
            // 19 % gives 1.19 - 1.19/1.19 = 0.19. decimal.Round uses banker's rounding to two
            // places. It is only computed when RundungMwst is 0 or null.
            _Buchungsparameter.kabp_rundung_mwst = _Buchung.RundungMwst == 0 || _Buchung.RundungMwst == null ? decimal.Round(rundung - (rundung / ((mwst / 100) + 1)), 2) : _Buchung.RundungMwst;
            // This reads kabp_vk_ist and the rounding set above. For example, 2 × 9.99 + 0.02
            // gives 20.00. A null quantity makes the result null.
            _Buchungsparameter.kabp_vkist_gesamt = _Buchung.VkIstGesamt == 0 || _Buchung.VkIstGesamt == null ? (_Buchungsparameter.kabp_menge * _Buchungsparameter.kabp_vk_ist) + rundung : _Buchung.VkIstGesamt;
            // This is quantity times per-item VAT plus the rounding VAT from the line before. For
            // example, 2 × 0.50 + 0.19 gives 1.19. A null operand makes the sum null.
            _Buchungsparameter.kabp_mwst_gesamt = _Buchung.MwstGesamt == 0 || _Buchung.MwstGesamt == null ? (_Buchungsparameter.kabp_menge * _Buchungsparameter.kabp_mwst_betrag) + _Buchungsparameter.kabp_rundung_mwst : _Buchung.MwstGesamt;
            _Buchungsparameter.kabp_vk_vksoll = _Buchung.VkVkSoll;
            _Buchungsparameter.kabp_direktbuchung = _Buchung.Direktbuchung;
            _Buchungsparameter.kabp_zugabe = _Buchung.Zugabe;
            _Buchungsparameter.kabp_tbst_was = _Buchung.TbstWas;
            _Buchungsparameter.kabp_tbst_wo = _Buchung.TbstWo;
            _Buchungsparameter.kabp_hat_ersatz = _Buchung.HatErsatz;
            _Buchungsparameter.kabp_retourennummer = _Buchung.Retourennummer;
            _Buchungsparameter.kabp_lagerretoure = _Buchung.Lagerretoure;
            _Buchungsparameter.kabp_gwv = _Buchung.Gwv;
            _Buchungsparameter.kabp_mwst_typ = _Buchung.MwstTyp;
            _Buchungsparameter.kabp_basispreis = _Buchung.Basispreis;
        }
    }
}
