/*
 * Read-only view of one till-receipt line that extends IBuchung; every member is a getter, so
 * through this interface a caller can read the line's keys, prices and flags but never change
 * them.
 */
using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// One line of a till receipt (table KABP) with its prices, discount, VAT, rounding and the selection it takes back.
	/// </summary>
	public interface IBuchungKassenBonPositionen : IBuchung
	{
		int KeyFili { get; }

		int Kasse { get; }

		int KeyKast { get; }

		int BonNr { get; }

		int BonPos { get; }

		int KeyPers { get; }

		string Bezeichnung { get; }

		int PosArt { get; }

		string Warengrp { get; }

		string ArtikelNr { get; }

		int KeyAgru { get; }

		byte KeyAaus { get; }

		byte PosRef { get; }

		string Groesse { get; }

		/// <summary>
		/// Quantities and amounts are nullable decimals, so each may be absent and must be checked
		/// for null before any arithmetic.
		/// </summary>
		decimal? Menge { get; }

		decimal? VkSoll { get; }

		decimal? VkAkt { get; }

		decimal? Rabatt { get; }

		decimal? MwSt { get; }

		decimal? Gesamt { get; }

		string Reduzierungsgrund { get; }

		string Reklamationsgrund { get; }

		bool Set { get; }

		string Eingabe { get; }

		int Status { get; }

		string Fehler { get; }

		decimal? RabattBetrag { get; }

		decimal? MwStBetrag { get; }

		DateTime? DatumBis { get; }

		string Memo1 { get; }

		string Memo2 { get; }

		DateTime Editdat { get; }

		decimal? VkAktHauswaer { get; }

		decimal? VkSollHauswaer { get; }

		string Referenz { get; }

		/// <summary>
		/// The five Awal values have the same types as KeyFili, Kasse, KeyKast, BonNr and BonPos,
		/// but in nullable form, so each of them may be null.
		/// </summary>
		int? AwalKeyFili { get; }

		int? AwalKasse { get; }

		int? AwalKeyKast { get; }

		int? AwalBonNr { get; }

		int? AwalBonPos { get; }

		decimal? AgruPraemienWert { get; }

		string AgruPraemien { get; }

		bool PraemienBerechnet { get; }

		decimal? VkIst { get; }

		decimal? VkIstHauswaer { get; }

		decimal? Rundung { get; }

		decimal? RundungMwst { get; }

		decimal? VkIstGesamt { get; }

		decimal? MwstGesamt { get; }

		decimal? VkVkSoll { get; }

		bool Direktbuchung { get; }

		bool Zugabe { get; }

		string TbstWas { get; }

		string TbstWo { get; }

		bool HatErsatz { get; }

		string Retourennummer { get; }

		bool Lagerretoure { get; }

		bool Gwv { get; }

		int MwstTyp { get; }

		decimal? Basispreis { get; }
	}
}
