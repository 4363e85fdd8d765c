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

		public static void SchreibeLogEintrag(LogLevel level, string text, string userId, string kontext, Exception ex)
		{
			Trace.WriteLine(string.Format("{0:s} {1} [{2}] {3}: {4}{5}", DateTime.Now, level, kontext, userId, text,
				ex == null ? string.Empty : Environment.NewLine + ex));
		}
	}
}
