using System.Data.Common;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// An open database access: the connection and the transaction that statements run in.
    /// </summary>
    public interface IDbZugriff
    {
        DbConnection Verbindung { get; }

        DbTransaction Transaktion { get; }
    }
}
