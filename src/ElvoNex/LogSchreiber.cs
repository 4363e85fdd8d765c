using System;
using System.Diagnostics;

namespace ElvoNex
{
	/// <summary>
	/// Writes log entries to the trace listeners of the process (the console when none is set).
	/// </summary>
	public static class LogSchreiber
	{
		public static void SchreibeException(Exception ex, string userId)
		{
			SchreibeException(ex, userId, null);
		}

		public static void SchreibeException(Exception ex, string userId, string kontext)
		{
			SchreibeLogEintrag(LogLevel.Error, ex.Message, userId, kontext, ex);
		}

		public static void SchreibeLogEintrag(LogLevel level, string text, string userId)
		{
			SchreibeLogEintrag(level, text, userId, null, null);
		}

		/// <summary>
		/// Logs the errors of the error object as one error entry of the caller's user and gives
		/// the error object back.
		/// </summary>
		public static global::GlobaleDefinitionen.FehlerObjekt SchreibeLogEintragUndGebeFehlerObjektZurueck(global::GlobaleDefinitionen.ServerParameter parameter, global::GlobaleDefinitionen.FehlerObjekt fehlerObjekt)
		{
			SchreibeLogEintrag(LogLevel.Error, fehlerObjekt.Fehlermeldung(), parameter == null ? null : parameter.UserId, null, null);
			return fehlerObjekt;
		}

		public static void SchreibeLogEintrag(LogLevel level, string text, string userId, string kontext, Exception ex = null)
		{
			Trace.WriteLine(string.Format("{0:s} {1} [{2}] {3}: {4}{5}", DateTime.Now, level, kontext, userId, text,
				ex == null ? string.Empty : Environment.NewLine + ex));
		}
	}
}
