/*
 * Parses the manual entry of a distribution into sizes with target branch keys. The public method
 * stores the branch list and the distribution in fields that all helpers read. It parses only when
 * the manual flag is set, vert_bez starts with "G:" in any case and branches exist. The text up to
 * "F:" is split into "G:" groups of the form size:numbers, and each comma-separated number is
 * looked up by fili_fili to yield fili_key_fili. Any failure while parsing is logged and gives an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Implementationen.Artikelverwaltung.Buchungen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.Buchungen
{
    public class WabeManuelleEingabeZerleger : IWabeManuelleEingabeZerleger
    {
        private readonly Func<IList<WabeGroesseMitZielfilialen>> _LeereGroessenliste = () => new List<WabeGroesseMitZielfilialen>();
        private IList<Fili> _Filialen;
        private Vert _Verteilung;

        public IList<WabeGroesseMitZielfilialen> ErmittleGroessenMitZielfilialen(IList<Fili> filialen, Vert verteilung)
        {
            // This runs outside the try, so null arguments reach the caller as
            // ArgumentNullException instead of being logged.
            _PruefeParameter(filialen, verteilung);
            try
            {
                return _VerteilungWurdeManuellEingegebenUndFilialenSindHinterlegt()
                       ? _ErmittleGroessenMitZielfilialen()
                       : _LeereGroessenliste();
            }
            catch (Exception ex)
            {
                // Partial results are dropped: for instance, a group without ':' fails at
                // teile[1], or a non-numeric branch number fails in decimal.Parse, and the whole
                // call yields an empty list.
                LogSchreiber.SchreibeException(ex, "WabeManuelleEingabeZerleger", "IPOS");
                return _LeereGroessenliste();
            }
        }

        private bool _VerteilungWurdeManuellEingegebenUndFilialenSindHinterlegt()
        {
            return _VerteilungWurdeManuellEingegeben() && _Filialen.HatElemente();
        }

        private IList<WabeGroesseMitZielfilialen> _ErmittleGroessenMitZielfilialen()
        {
            var manuelleEingabe = _ErmittleManuelleEingabeFuerGroessenMitFilialen();
            return _ErstelleGroessenMitZielfilialenFuer(manuelleEingabe);
        }

        private IList<WabeGroesseMitZielfilialen> _ErstelleGroessenMitZielfilialenFuer(string manuelleEingabe)
        {
            var groessenMitZielfilialen = new List<WabeGroesseMitZielfilialen>();
            // Example: "g:38:1,2G:40:3f:9" is normalised and cut to "G:38:1,2G:40:3", which splits
            // into "", "38:1,2" and "40:3"; the leading empty piece is skipped below.
            var gruppengetrennteEinzeleingaben = manuelleEingabe.Split(new[] { "G:" }, StringSplitOptions.None);
            foreach (var einzelneManuelleEingabe in gruppengetrennteEinzeleingaben)
            {
                if (string.IsNullOrEmpty(einzelneManuelleEingabe)) continue;
                // Only the first two parts are used, so in "38:1:2" the trailing "2" is ignored.
                var teile = einzelneManuelleEingabe.Split(new[] { ':' });
                var groesse = teile[0];
                var zielfilialen = teile[1];
                _FuegeGroesseMitZielfilialenEin(groessenMitZielfilialen, groesse, zielfilialen);
            }
            return groessenMitZielfilialen;
        }

        private void _FuegeGroesseMitZielfilialenEin(IList<WabeGroesseMitZielfilialen> groessenMitZielfilialen,
                                                     string groesse,
                                                     string zielfilialen)
        {
            var groesseUndFiliale = new WabeGroesseMitZielfilialen
                                    {
                                        Groesse = groesse, 
                                        Zielfilialen = _ErmittleZielfilialenFuer(zielfilialen)
                                    };
            // A size whose numbers match no branch, or that has none as in "38:", is left out.
            if (!groesseUndFiliale.Zielfilialen.HatElemente()) return;
            groessenMitZielfilialen.Add(groesseUndFiliale);
        }

        private IList<int> _ErmittleZielfilialenFuer(string zielfilialen)
        {
            if (string.IsNullOrEmpty(zielfilialen)) return new List<int>();
            var filialnummern = zielfilialen.Split(new[] { ',' });
            return _ErstelleFiliallisteFuer(filialnummern);
        }

        private IList<int> _ErstelleFiliallisteFuer(IEnumerable<string> filialnummern)
        {
            var filialen = new List<int>();
            foreach (var filialNummer in filialnummern)
            {
                // Skips empty entries from doubled or trailing commas such as "1,,2,".
                if (string.IsNullOrEmpty(filialNummer)) continue;
                var filiale = _ErmittleFilialeFuer(filialNummer);
                if (filiale == null) continue;
                filialen.Add(filiale.fili_key_fili);
            }
            return filialen;
        }

        private Fili _ErmittleFilialeFuer(string nr)
        {
            // The first branch with an equal fili_fili wins; decimal.Parse follows the current
            // culture and throws on text that is not a number.
            return _Filialen.FirstOrDefault(x => x.fili_fili.Equals(decimal.Parse(nr)));
        }

        private string _ErmittleManuelleEingabeFuerGroessenMitFilialen()
        {
            var bereinigteManuelleEingabe = _ErmittleBereinigteManuelleEingabe();
            // Everything from the first "F:" on is ignored; without one, the whole text is parsed.
            if (!bereinigteManuelleEingabe.Contains("F:")) return bereinigteManuelleEingabe;
            return bereinigteManuelleEingabe.Left(bereinigteManuelleEingabe.IndexOf("F:", StringComparison.OrdinalIgnoreCase));
        }

        private string _ErmittleBereinigteManuelleEingabe()
        {
            // Only the lower-case markers need rewriting, because the later Split and Contains
            // compare case-sensitively.
            return _Verteilung.vert_bez.Replace("g:", "G:").Replace("f:", "F:");
        }

        private bool _VerteilungWurdeManuellEingegeben()
        {
            return _Verteilung.vert_manuelle_eingabe && !string.IsNullOrEmpty(_Verteilung.vert_bez)
                   && _Verteilung.vert_bez.ToUpper().StartsWith("G:");
        }

        private void _PruefeParameter(IList<Fili> filialen, Vert verteilung)
        {
            if (filialen == null) throw new ArgumentNullException("filialen");
            if (verteilung == null) throw new ArgumentNullException("verteilung");
            _Filialen = filialen;
            _Verteilung = verteilung;
        }
    }
}
