using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Configuration;
using System.Data.Common;
using SqlServerStandIn;

namespace ElvoNex.Tests
{
	/// <summary>
	/// Writes the rows a test reads where no service writes them, and reads what a job wrote;
	/// @Mandant stands for the test's client.
	/// </summary>
	public static class Datenbank
	{
		public static void FuehreAus(byte mandant, params string[] statements)
		{
			using (DbConnection verbindung = _Oeffne())
			{
				foreach (string sql in statements)
				{
					using (DbCommand befehl = _Befehl(verbindung, mandant, sql))
					{
						befehl.ExecuteNonQuery();
					}
				}
			}
		}

		public static string Lese(byte mandant, string sql)
		{
			using (DbConnection verbindung = _Oeffne())
			using (DbCommand befehl = _Befehl(verbindung, mandant, sql))
			{
				object wert = befehl.ExecuteScalar();
				return wert == null || wert == DBNull.Value ? null : Convert.ToString(wert);
			}
		}

		/// <summary>
		/// The parameters of the stand-in procedure's calls since the journal was last cleared,
		/// in the order of the calls; with a pattern, only the calls whose parameters match it.
		/// </summary>
		public static IList<string> Journal(string prozedur, string muster = null)
		{
			var zeilen = new List<string>();
			using (DbConnection verbindung = _Oeffne())
			using (DbCommand befehl = _Befehl(verbindung, 0, "SELECT journal_parameter FROM journal WHERE journal_prozedur = @Prozedur ORDER BY journal_id"))
			{
				DbParameter parameter = befehl.CreateParameter();
				parameter.ParameterName = "@Prozedur";
				parameter.Value = prozedur;
				befehl.Parameters.Add(parameter);
				using (DbDataReader leser = befehl.ExecuteReader())
				{
					while (leser.Read())
					{
						zeilen.Add(leser.GetString(0));
					}
				}
			}
			return muster == null ? zeilen : zeilen.Where(z => Regex.IsMatch(z, muster)).ToList();
		}

		private static DbConnection _Oeffne()
		{
			DbConnection verbindung = StandInFabrik.Instance.CreateConnection();
			verbindung.ConnectionString = ConfigurationManager.ConnectionStrings["ElvoNex"].ConnectionString;
			verbindung.Open();
			return verbindung;
		}

		private static DbCommand _Befehl(DbConnection verbindung, byte mandant, string sql)
		{
			DbCommand befehl = verbindung.CreateCommand();
			befehl.CommandText = sql;
			DbParameter parameter = befehl.CreateParameter();
			parameter.ParameterName = "@Mandant";
			parameter.Value = mandant;
			befehl.Parameters.Add(parameter);
			return befehl;
		}
	}
}
