using System;
using System.Data.Common;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Runs an action in a transaction of its own connection. It commits when the returned
    /// FehlerObjekt holds no error and rolls back otherwise; an exception rolls back too.
    /// </summary>
    public class DbSession : IDbSession
    {
        public FehlerObjekt FuehreInTransaktionAus(Func<IDbZugriff, FehlerObjekt> aktion)
        {
            using (DbConnection verbindung = DbZugriff.OeffneVerbindung())
            using (DbTransaction transaktion = verbindung.BeginTransaction())
            {
                FehlerObjekt fehler = aktion(new DbZugriff(verbindung, transaktion));
                if (fehler != null && fehler.HatFehler())
                {
                    transaktion.Rollback();
                }
                else
                {
                    transaktion.Commit();
                }
                return fehler;
            }
        }
    }
}
