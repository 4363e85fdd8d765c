/*
 * Determines the sales calculation (markup) by falling back through four sources in turn. It tries
 * article-specific calculations from IArtikelVkKalkulationErmittler first, then the supplier's
 * lief_aufs, then the product group's wgru_aufs, and finally the client's mans_aufs. Each public
 * method checks its arguments and stores the server parameters, supplier key and product group in
 * instance fields, and _ErmittleKalkulation and its helpers read those fields, so they always
 * reflect the latest call. Each fallback level returns a one-element list whose BisEk reaches
 * decimal.MaxValue, and that list is cached per instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElvoNex.Implementationen.Buchungen {
  using global::Implementationen;
  using global::GlobaleDefinitionen;

  public class KalkulationsErmittler: IKalkulationsErmittler {
    #region Felder
    private readonly IWgruService _WgruService;
    private readonly ILiefService _LiefService;
    private readonly IMansService _MansService;
    private readonly IArtikelVkKalkulationErmittler _ArtikelVkKalkulationErmittler;
    /// <summary>
    /// Set at the start of each public call by the _Pruefe methods; every lookup and cache check
    /// reads these three fields.
    /// </summary>
    private ServerParameter _ServerParameter;
    private int _KeyLief;
    private string _WarenGruppe;

    /// <summary>
    /// These caches are filled on first use; the supplier and product group caches hold only for
    /// the supplier and product group they were read for.
    /// </summary>
    private List<VkKalkulation> _KalkulationFuerMans;
    private IList<VkKalkulation> _KalkulationFuerLieferant;
    private IList<VkKalkulation> _KalkulationFuerWarengruppe;
    /// <summary>
    /// Compared with _KeyLief and _WarenGruppe to decide whether the cached supplier or product
    /// group list may be reused.
    /// </summary>
    private int _KeyLiefDerKalkulation;
    private string _WarenGruppeDerKalkulation;
    #endregion
    #region Konstruktoren
    /// <summary>
    /// Default wiring creates the concrete service implementations; the second constructor accepts
    /// other implementations.
    /// </summary>
    public KalkulationsErmittler(): this(
      new WgruImplementation(),
      new LiefImplementation(),
      new MansImplementation(),
      new ArtikelVkKalkulationErmittler()
     ) {
    }

    public KalkulationsErmittler(
      IWgruService wgruService,
      ILiefService liefService,
      IMansService mansService,
      IArtikelVkKalkulationErmittler artikelVkKalkulationErmittler
    ) {
      _WgruService = wgruService;
      _LiefService = liefService;
      _MansService = mansService;
      _ArtikelVkKalkulationErmittler = artikelVkKalkulationErmittler;
    }
    #endregion
    #region öffentliche Methoden
    public IList<VkKalkulation> ErmittleKalkulationFuer(ServerParameter serverParameter, Agru grunddaten) {
      _PruefeServerParameterUndGrunddaten(serverParameter, grunddaten);
      return _ErmittleKalkulation();
    }

    /// <summary>
    /// Uses agru_key_lief_gh from the article's Grunddaten as the supplier key, where the Agru
    /// overload uses agru_key_lief.
    /// </summary>
    public IList<VkKalkulation> ErmittleKalkulationFuerGrosshaendler(ServerParameter serverParameter, Artikel artikel) {
      _PruefeServerParameterUndArtikel(serverParameter, artikel);
      return _ErmittleKalkulation(); ;
    }

    public IList<VkKalkulation> ErmittleKalkulationFuer(ServerParameter serverParameter, int keyLief, string warenGrp) {
      _PruefeServerParameterUndUebergabeParameter(serverParameter, keyLief, warenGrp);
      return _ErmittleKalkulation();
    }
    #endregion
    #region private Methoden
    #region _ErmittleKalkulation
    /// <summary>
    /// Returns the first level that yields a positive markup. Example: with no article
    /// calculations, lief_aufs null and wgru_aufs 35, the result is [Kalkulation 35, BisEk
    /// MaxValue]. If every level yields 0, the client list with Kalkulation 0 is returned. Index
    /// [0] always exists because the supplier and product group helpers build one-element lists.
    /// </summary>
    private IList<VkKalkulation> _ErmittleKalkulation() {
      var kalkulation = _ErmittleVkKalkulationen();
      if (kalkulation.Count > 0) {
        return kalkulation;
      }

      kalkulation = _ErmittleKalkulationFuerLieferant();
      if (kalkulation[0].Kalkulation > 0) {
        return kalkulation;
      }

      kalkulation = _ErmittleKalkulationFuerWarengruppe();
      if (kalkulation[0].Kalkulation > 0) {
        return kalkulation;
      }

      return _ErmittleKalkulationFuerMandant();
    }

    /// <summary>
    /// Turns a null or empty result into an empty list, so the Count check in _ErmittleKalkulation
    /// can decide whether to fall back.
    /// </summary>
    private IList<VkKalkulation> _ErmittleVkKalkulationen() {
      var kalkulationen = _ArtikelVkKalkulationErmittler.Ermittle(_ServerParameter, _KeyLief, _WarenGruppe);
      if (kalkulationen == null) {
        return new List<VkKalkulation>();
      }
      if (!kalkulationen.Any()) {
        return new List<VkKalkulation>();
      }
      return kalkulationen;
    }
    #endregion
    #region _ErmittleKalkulationFuerLieferant+
    private IList<VkKalkulation> _ErmittleKalkulationFuerLieferant() {
      // A cache hit returns the same list instance as before, so a caller that changes the
      // returned list changes what later calls receive.
      if (_KalkulationFuerLieferant != null && _KeyLiefDerKalkulation == _KeyLief) {
        return _KalkulationFuerLieferant;
      }
      _KeyLiefDerKalkulation = _KeyLief;
      var filterFuerLief = _ErstelleFilterFuerLieferant();
      // FirstOrDefault gives null when no supplier matches, and _ErmittleKalkulationWertFuerLief
      // turns that null into 0.
      Lief lief = _LiefService.HoleAlleFuerFilter(_ServerParameter, filterFuerLief).FirstOrDefault();
      // BisEk at decimal.MaxValue makes this single entry cover every purchase price.
      _KalkulationFuerLieferant = new List<VkKalkulation> { new VkKalkulation {
        Kalkulation = _ErmittleKalkulationWertFuerLief(lief),
        BisEk = decimal.MaxValue
      } };
      return _KalkulationFuerLieferant;
    }

    private decimal _ErmittleKalkulationWertFuerLief(Lief lief) {
      if (!_DieKalkulationLieferantIstGueltig(lief)) {
        return 0M;
      }
      return lief.lief_aufs.Value;
    }

    /// <summary>
    /// Valid only for an existing supplier whose lief_aufs is set and above zero, so values such as
    /// 0 or -5 lead to a markup of 0.
    /// </summary>
    private bool _DieKalkulationLieferantIstGueltig(Lief lief) {
      if (lief != null) {
        if (lief.lief_aufs.HasValue) {
          return lief.lief_aufs > 0 && lief.lief_aufs.HasValue;
        }
      }
      return false;
    }
    #endregion
    #region _ErmittleKalkulationFuerWarengruppe+
    private IList<VkKalkulation> _ErmittleKalkulationFuerWarengruppe() {
      // The == comparison is ordinal and case-sensitive, and two null product groups count as
      // equal.
      if (_KalkulationFuerWarengruppe != null && _WarenGruppeDerKalkulation == _WarenGruppe) {
        return _KalkulationFuerWarengruppe;
      }
      _WarenGruppeDerKalkulation = _WarenGruppe;
      var filterFuerWgru = _ErstelleFilterFuerWarengruppe();
      Wgru wgru = _WgruService.HoleAlleFuerFilter(_ServerParameter, filterFuerWgru).FirstOrDefault();
      _KalkulationFuerWarengruppe = new List<VkKalkulation> { new VkKalkulation {
        Kalkulation = _ErmittleKalkulationWertFuerWgru(wgru),
        BisEk = decimal.MaxValue
      } };
      return _KalkulationFuerWarengruppe;
    }

    private decimal _ErmittleKalkulationWertFuerWgru(Wgru wgru) {
      if (!_DieKalkulationWarengruppeIstGueltig(wgru)) {
        return 0M;
      }
      return wgru.wgru_aufs.Value;
    }

    private bool _DieKalkulationWarengruppeIstGueltig(Wgru wgru) {
      if (wgru != null) {
        if (wgru.wgru_aufs.HasValue) {
          return wgru.wgru_aufs > 0 && wgru.wgru_aufs.HasValue;
        }
      }
      return false;
    }
    #endregion
    #region _ErmittleKalkulationFuerMandant+
    private IList<VkKalkulation> _ErmittleKalkulationFuerMandant() {
      // Filled once per instance with no key check; later calls reuse it whatever Mandant their
      // server parameters carry.
      if (_KalkulationFuerMans != null) {
        return _KalkulationFuerMans;
      }
      var filterFuerMandant = _ErstelleFilterFuerMandant();
      Mans mans = _MansService.HoleAlleFuerFilter(_ServerParameter, filterFuerMandant).FirstOrDefault();
      _KalkulationFuerMans = new List<VkKalkulation> { new VkKalkulation {
        Kalkulation = _ErmittleKalkulationWertFuerMans(mans),
        BisEk = decimal.MaxValue
      } };
      return _KalkulationFuerMans;
    }

    private decimal _ErmittleKalkulationWertFuerMans(Mans mans) {
      if (!_DieKalkulationMandantIstGueltig(mans)) {
        return 0M;
      }
      return mans.mans_aufs.Value;
    }

    private bool _DieKalkulationMandantIstGueltig(Mans mans) {
      if (mans != null) {
        if (mans.mans_aufs.HasValue) {
          return mans.mans_aufs > 0 && mans.mans_aufs.HasValue;
        }
      }
      return false;
    }
    #endregion
    #region _ErstelleFilter
    private IList<Filterkriterium> _ErstelleFilterFuerWarengruppe() {
      return new List<Filterkriterium> {
        _ErstelleFilterFuer("wgru_mandant", _ServerParameter.Mandant),
        _ErstelleFilterFuer("wgru_warengrp", _WarenGruppe)
      };
    }

    private IList<Filterkriterium> _ErstelleFilterFuerLieferant() {
      return new List<Filterkriterium> {
        _ErstelleFilterFuer("lief_mandant", _ServerParameter.Mandant),
        _ErstelleFilterFuer("lief_key_lief", _KeyLief)
      };
    }

    private IList<Filterkriterium> _ErstelleFilterFuerMandant() {
      return new List<Filterkriterium> {
        _ErstelleFilterFuer("mans_mandant", _ServerParameter.Mandant)
      };
    }

    /// <summary>
    /// Builds one equality criterion of type Und for a table field. The lookups pair a mandant
    /// criterion with a key, or use the mandant alone for the client.
    /// </summary>
    private Filterkriterium _ErstelleFilterFuer(string feldname, object wert) {
      return new Filterkriterium {
        Filtertyp = Filtertyp.Und,
        Operator = Operator.Gleich,
        Tabellenfeld = feldname,
        Wert = wert
      };
    }
    #endregion
    #region _PruefeServerParameterUndParameter
    /// <summary>
    /// Fields are overwritten only after both null checks pass, so a rejected call leaves the
    /// previous state in place.
    /// </summary>
    private void _PruefeServerParameterUndArtikel(ServerParameter serverParameter, Artikel artikel) {
      if (serverParameter == null) {
        throw new ArgumentNullException("serverParameter");
      }
      if (artikel == null) {
        throw new ArgumentNullException("artikel");
      }
      _ServerParameter = serverParameter;
      _KeyLief = artikel.Grunddaten.agru_key_lief_gh;
      _WarenGruppe = artikel.Grunddaten.agru_warengrp;
    }

    private void _PruefeServerParameterUndGrunddaten(ServerParameter serverParameter, Agru grunddaten) {
      if (serverParameter == null) {
        throw new ArgumentNullException("serverParameter");
      }
      if (grunddaten == null) {
        throw new ArgumentNullException("grunddaten");
      }
      _ServerParameter = serverParameter;
      _KeyLief = grunddaten.agru_key_lief;
      _WarenGruppe = grunddaten.agru_warengrp;
    }

    /// <summary>
    /// keyLief and warenGrp are taken as given; only serverParameter is checked.
    /// </summary>
    private void _PruefeServerParameterUndUebergabeParameter(ServerParameter serverParameter, int keyLief, string warenGrp) {
      if (serverParameter == null) {
        throw new ArgumentNullException("serverParameter");
      }
      _ServerParameter = serverParameter;
      _KeyLief = keyLief;
      _WarenGruppe = warenGrp;
    }
    #endregion
    #endregion
  }
}
