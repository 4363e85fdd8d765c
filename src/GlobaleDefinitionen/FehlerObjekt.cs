using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Result of a service call: the list of its error messages. An object without messages
	/// signals success.
	/// </summary>
	[DataContract]
	public class FehlerObjekt
	{
		[DataMember]
		private List<Fehler> _Fehlermeldungen = new List<Fehler>();

		public FehlerObjekt()
		{
		}

		public FehlerObjekt(string fehlermeldung)
		{
			Add(fehlermeldung);
		}

		public FehlerObjekt(string fehlermeldung, string anzeigetext)
			: this(fehlermeldung, anzeigetext, FehlerNummer.Unbekannt)
		{
		}

		public FehlerObjekt(string fehlermeldung, string anzeigetext, FehlerNummer nummer)
		{
			_Fehlermeldungen.Add(new Fehler(fehlermeldung, anzeigetext, nummer));
		}

		/// <summary>
		/// The key(s) a save or booking inserted, as text.
		/// </summary>
		[DataMember]
		public string EingefuegterSchluessel { get; set; }

		public IList<Fehler> Fehlermeldungen
		{
			get { return _Fehlermeldungen; }
		}

		public void Add(string fehlermeldung)
		{
			_Fehlermeldungen.Add(new Fehler(fehlermeldung));
		}

		public void Add(string fehlermeldung, string anzeigetext)
		{
			_Fehlermeldungen.Add(new Fehler(fehlermeldung, anzeigetext, FehlerNummer.Unbekannt));
		}

		public int Count
		{
			get { return _Fehlermeldungen.Count; }
		}

		public void AddRange(IEnumerable<Fehler> fehlermeldungen)
		{
			_Fehlermeldungen.AddRange(fehlermeldungen);
		}

		/// <summary>
		/// Takes over the messages of another error object; null adds nothing.
		/// </summary>
		public void AddRange(FehlerObjekt andere)
		{
			if (andere != null)
			{
				_Fehlermeldungen.AddRange(andere.Fehlermeldungen);
			}
		}

		public bool HatFehler()
		{
			return _Fehlermeldungen.Any(f => f.Nummer != FehlerNummer.KeinFehler);
		}

		/// <summary>
		/// The messages, one a line.
		/// </summary>
		public string Fehlermeldung()
		{
			return ToString();
		}

		/// <summary>
		/// The texts for the user, one a line; null when no message has one.
		/// </summary>
		public string Anzeigetext()
		{
			List<string> texte = _Fehlermeldungen.Where(f => f.Anzeigetext != null).Select(f => f.Anzeigetext).ToList();
			return texte.Any() ? string.Join("\r\n", texte) : null;
		}

		public override string ToString()
		{
			return string.Join("\r\n", _Fehlermeldungen.Select(f => f.Fehlermeldung));
		}
	}
}
