using System.Collections.Generic;
using System.Linq;

namespace GlobaleDefinitionen.Extensions
{
	/// <summary>
	/// Extension methods the services and mappers share.
	/// </summary>
	public static class Erweiterungen
	{
		/// <summary>
		/// True when the sequence is not null and holds at least one element.
		/// </summary>
		public static bool HatElemente<T>(this IEnumerable<T> liste)
		{
			return liste != null && liste.Any();
		}

		/// <summary>
		/// The text cut to at most the given length.
		/// </summary>
		public static string KuerzeAuf(this string text, int laenge)
		{
			return text != null && text.Length > laenge ? text.Substring(0, laenge) : text;
		}

		/// <summary>
		/// The first characters of the text, at most the given number.
		/// </summary>
		public static string Left(this string text, int laenge)
		{
			return text.KuerzeAuf(laenge);
		}

		/// <summary>
		/// Appends the elements to the list, in their order.
		/// </summary>
		public static void AddRange<T>(this IList<T> liste, IEnumerable<T> elemente)
		{
			foreach (T element in elemente)
			{
				liste.Add(element);
			}
		}

		/// <summary>
		/// Removes the given ending once, where the text ends with it.
		/// </summary>
		public static string EntferneAmEnde(this string text, string ende)
		{
			return text != null && text.EndsWith(ende) ? text.Substring(0, text.Length - ende.Length) : text;
		}

		/// <summary>
		/// Turns the search placeholders a user types (* for any text, ? for one character) into
		/// those of SQL LIKE.
		/// </summary>
		public static string ErsetzeSuchplatzhalter(this string suchtext)
		{
			return suchtext == null ? null : suchtext.Replace('*', '%').Replace('?', '_');
		}

		/// <summary>
		/// Runs the action for each element, in their order.
		/// </summary>
		public static void Each<T>(this IEnumerable<T> liste, System.Action<T> aktion)
		{
			foreach (T element in liste)
			{
				aktion(element);
			}
		}

		/// <summary>
		/// The option with the given number, or null when the list holds none. Options are stored
		/// per client (dbo.opti has no editor column), so the editor does not narrow the choice.
		/// </summary>
		public static Opti ErmittleOptionFuer(this IEnumerable<Opti> optionen, short option, short editor)
		{
			return optionen == null ? null : optionen.FirstOrDefault(x => x.opti_option == option);
		}
	}
}
