using System.Configuration;
using System.Data.Common;
using SqlServerStandIn;

namespace ElvoNex.Tests
{
	/// <summary>
	/// Writes the rows a test reads where no service writes them; values as @P0, @P1, ...
	/// </summary>
	public static class Datenbank
	{
		public static void Fuehre(string sql, params object[] werte)
		{
			using (DbConnection verbindung = StandInFabrik.Instance.CreateConnection())
			{
				verbindung.ConnectionString = ConfigurationManager.ConnectionStrings["ElvoNex"].ConnectionString;
				verbindung.Open();
				DbCommand befehl = verbindung.CreateCommand();
				befehl.CommandText = sql;
				for (int i = 0; i < werte.Length; i++)
				{
					DbParameter parameter = befehl.CreateParameter();
					parameter.ParameterName = "@P" + i;
					parameter.Value = werte[i];
					befehl.Parameters.Add(parameter);
				}
				befehl.ExecuteNonQuery();
			}
		}
	}
}
