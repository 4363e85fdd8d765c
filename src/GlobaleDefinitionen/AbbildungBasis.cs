using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Base of every database record. Status tells the mapper how to save the record; setters that
	/// go through CheckPropertyChanged turn an unchanged record into a changed one.
	/// </summary>
	public abstract class AbbildungBasis
	{
		public ElementStatus Status { get; set; }

		/// <summary>
		/// Set while WCF reads the record: Status comes first, so the setters of the fields after it
		/// must not turn the status that was sent into Geaendert.
		/// </summary>
		private bool _WirdGelesen;

		[OnDeserializing]
		private void _BeginneLesen(StreamingContext kontext) { _WirdGelesen = true; }

		[OnDeserialized]
		private void _BeendeLesen(StreamingContext kontext) { _WirdGelesen = false; }

		/// <summary>
		/// Identification for a display; empty where a record offers none. Not sent over WCF.
		/// </summary>
		[IgnoreDataMember]
		public virtual IComparable Kennzeichen
		{
			get { return String.Empty; }
		}

		[IgnoreDataMember]
		public virtual object Schluessel
		{
			get { return String.Empty; }
		}

		[IgnoreDataMember]
		public virtual string Bezeichnung
		{
			get { return String.Empty; }
		}

		protected abstract Dictionary<String, Object> _ErmittleID();

		/// <summary>
		/// Builds the identity from pairs of column name and value.
		/// </summary>
		protected Dictionary<String, Object> ErzeugeID(params object[] nameWertPaare)
		{
			var id = new Dictionary<String, Object>();
			for (int i = 0; i + 1 < nameWertPaare.Length; i += 2)
			{
				id.Add((string)nameWertPaare[i], nameWertPaare[i + 1]);
			}
			return id;
		}

		/// <summary>
		/// Assigns the new value. A record read as unchanged becomes Geaendert when the value
		/// differs; a new record stays new.
		/// </summary>
		protected void CheckPropertyChanged<TV>(string propertyName, ref TV feld, ref TV neuerWert)
		{
			if (EqualityComparer<TV>.Default.Equals(feld, neuerWert))
			{
				return;
			}
			feld = neuerWert;
			if (Status == ElementStatus.Unveraendert && !_WirdGelesen)
			{
				Status = ElementStatus.Geaendert;
			}
		}
	}
}
