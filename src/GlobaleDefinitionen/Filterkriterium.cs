using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// One condition of a filter: field, operator and value; Filtertyp tells how it joins the
	/// condition before it (Oder: OR, otherwise AND). A criterion with a FilterListe stands for
	/// the bracketed group of its children.
	/// </summary>
	public class Filterkriterium
	{
		public Filtertyp Filtertyp { get; set; }

		public string Operator { get; set; }

		public string Tabellenfeld { get; set; }

		public object Wert { get; set; }

		public List<Filterkriterium> FilterListe { get; set; }

		public static Filterkriterium FilterkriteriumFuer(Filtertyp filtertyp, string vergleich, string tabellenfeld, object wert)
		{
			return new Filterkriterium { Filtertyp = filtertyp, Operator = vergleich, Tabellenfeld = tabellenfeld, Wert = wert };
		}

		/// <summary>
		/// The field is the property of the record the expression reads, e.g. a => a.abes_key_agru.
		/// </summary>
		public static Filterkriterium FilterkriteriumFuer<T>(Filtertyp filtertyp, string vergleich, Expression<Func<T, object>> tabellenfeld, object wert)
		{
			Expression rumpf = tabellenfeld.Body is UnaryExpression ? ((UnaryExpression)tabellenfeld.Body).Operand : tabellenfeld.Body;
			return FilterkriteriumFuer(filtertyp, vergleich, ((MemberExpression)rumpf).Member.Name, wert);
		}

		public static List<Filterkriterium> FilterkriterienFuer(Filtertyp filtertyp, string vergleich, string tabellenfeld, object wert)
		{
			return new List<Filterkriterium> { FilterkriteriumFuer(filtertyp, vergleich, tabellenfeld, wert) };
		}
	}
}
