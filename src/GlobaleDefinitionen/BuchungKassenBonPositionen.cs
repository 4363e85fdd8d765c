/*
 * Mirrors one position of a till receipt as flat auto-properties on top of Buchung. There is no
 * logic, defaulting or cross-field check, so keeping the amount fields consistent is up to whoever
 * fills them. The position is located by KeyFili, Kasse, KeyKast, BonNr and BonPos. The nullable
 * Awal-prefixed set of the same five values can point at a second receipt position.
 */
using System;

namespace GlobaleDefinitionen
{
	public class BuchungKassenBonPositionen : Buchung, IBuchungKassenBonPositionen
	{
		public int KeyFili { get; set; }

		public int Kasse { get; set; }

		public int KeyKast { get; set; }

		public int BonNr { get; set; }

		public int BonPos { get; set; }

		public int KeyPers { get; set; }

		public string Bezeichnung { get; set; }

		public int PosArt { get; set; }

		public string Warengrp { get; set; }

		public string ArtikelNr { get; set; }

		public int KeyAgru { get; set; }

		public byte KeyAaus { get; set; }

		public byte PosRef { get; set; }

		public string Groesse { get; set; }

		/// <summary>
		/// Every amount is a nullable decimal, so an unset amount is null rather than 0. C#
		/// arithmetic on such values yields null when any operand is null.
		/// </summary>
		public decimal? Menge { get; set; }

		public decimal? VkSoll { get; set; }

		public decimal? VkAkt { get; set; }

		public decimal? Rabatt { get; set; }

		public decimal? MwSt { get; set; }

		public decimal? Gesamt { get; set; }

		public string Reduzierungsgrund { get; set; }

		public string Reklamationsgrund { get; set; }

		public bool Set { get; set; }

		public string Eingabe { get; set; }

		public int Status { get; set; }

		public string Fehler { get; set; }

		public decimal? RabattBetrag { get; set; }

		public decimal? MwStBetrag { get; set; }

		public DateTime? DatumBis { get; set; }

		public string Memo1 { get; set; }

		public string Memo2 { get; set; }

		public DateTime Editdat { get; set; }

		/// <summary>
		/// The Hauswaer variants sit beside VkAkt, VkSoll and VkIst as separate fields; nothing
		/// here computes one from another.
		/// </summary>
		public decimal? VkAktHauswaer { get; set; }

		public decimal? VkSollHauswaer { get; set; }

		public string Referenz { get; set; }

		public int? AwalKeyFili { get; set; }

		public int? AwalKasse { get; set; }

		public int? AwalKeyKast { get; set; }

		public int? AwalBonNr { get; set; }

		public int? AwalBonPos { get; set; }

		public decimal? AgruPraemienWert { get; set; }

		public string AgruPraemien { get; set; }

		public bool PraemienBerechnet { get; set; }

		public decimal? VkIst { get; set; }

		public decimal? VkIstHauswaer { get; set; }

		public decimal? Rundung { get; set; }

		public decimal? RundungMwst { get; set; }

		public decimal? VkIstGesamt { get; set; }

		public decimal? MwstGesamt { get; set; }

		public decimal? VkVkSoll { get; set; }

		public bool Direktbuchung { get; set; }

		public bool Zugabe { get; set; }

		public string TbstWas { get; set; }

		public string TbstWo { get; set; }

		public bool HatErsatz { get; set; }

		public string Retourennummer { get; set; }

		public bool Lagerretoure { get; set; }

		public bool Gwv { get; set; }

		public int MwstTyp { get; set; }

		public decimal? Basispreis { get; set; }
	}
}
