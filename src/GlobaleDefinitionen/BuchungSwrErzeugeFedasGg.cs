/*
 * Carries three strings, FedasGg, FedasRefGg and Herkunft, each null until set.
 */
using System;

namespace GlobaleDefinitionen
{
	public class BuchungSwrErzeugeFedasGg : Buchung, IBuchungSwrErzeugeFedasGg
	{
		public string FedasGg { get; set; }

		public string FedasRefGg { get; set; }

		public string Herkunft { get; set; }
	}
}
