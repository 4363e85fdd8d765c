using System.Collections.Generic;
using System.Linq;
using System.Text;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Turns filter criteria into a condition that is appended to a statement ending in its
    /// client condition, " AND (...)", and into its parameters: @Mandant from the server
    /// parameters and the values as @FP1, @FP2, ... in the order of the criteria.
    /// </summary>
    public class FilterWandler
    {
        public FilterWandler(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            Parameterliste = new Dictionary<string, object> { { "@Mandant", serverParameter.Mandant } };
            string bedingung = _WandleListe(filterkriterien ?? new List<Filterkriterium>());
            Bedingung = bedingung.Length == 0 ? string.Empty : " AND (" + bedingung + ")";
        }

        public string Bedingung { get; private set; }

        public Dictionary<string, object> Parameterliste { get; private set; }

        private int _Nummer;

        /// <summary>
        /// A criterion with a FilterListe becomes the bracketed condition of its children.
        /// </summary>
        private string _WandleListe(IEnumerable<Filterkriterium> filterkriterien)
        {
            var bedingung = new StringBuilder();
            foreach (Filterkriterium kriterium in filterkriterien)
            {
                if (bedingung.Length > 0)
                {
                    bedingung.Append(kriterium.Filtertyp == Filtertyp.Oder ? " OR " : " AND ");
                }
                bedingung.Append(kriterium.FilterListe != null
                    ? "(" + _WandleListe(kriterium.FilterListe) + ")"
                    : _WandleKriterium(kriterium, "@FP" + ++_Nummer));
            }
            return bedingung.ToString();
        }

        /// <summary>
        /// IstNull needs no value; SelectIn takes a comma-separated list, one parameter a value.
        /// </summary>
        private string _WandleKriterium(Filterkriterium kriterium, string parametername)
        {
            switch (kriterium.Operator)
            {
                case Operator.IstNull:
                    return kriterium.Tabellenfeld + " IS NULL";
                case Operator.SelectIn:
                    string[] werte = kriterium.Wert.ToString().Split(',');
                    for (int i = 0; i < werte.Length; i++)
                    {
                        Parameterliste.Add(parametername + "_" + (i + 1), werte[i].Trim());
                    }
                    return kriterium.Tabellenfeld + " IN ("
                        + string.Join(", ", werte.Select((w, i) => parametername + "_" + (i + 1))) + ")";
                default:
                    Parameterliste.Add(parametername, kriterium.Wert);
                    return kriterium.Tabellenfeld + " " + kriterium.Operator + " " + parametername;
            }
        }
    }
}
