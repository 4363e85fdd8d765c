/*
 * Serves the search for delivery note numbers. The arguments are checked, a non-positive row limit
 * is replaced by a default, and the query is handed to ILieferscheinnummerSucheMapper. Any
 * exception, including failed checks, is logged and answered with an empty list instead of being
 * passed to the caller.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace ElvoNex.Implementationen.Buchungen
{
    public class LieferscheinnummerSucheImplementation : global::Implementationen.ImplementationenBasis<global::GlobaleDefinitionen.Lieferscheinnummer, ILieferscheinnummerSucheMapper>, global::GlobaleDefinitionen.ILieferscheinnummerSucheService
    {
        /// <summary>
        /// Row limit used when the caller passes zero or a negative anzahl.
        /// </summary>
        private const int _StandardAnzahl = 50;

        public LieferscheinnummerSucheImplementation()
            : this(new LieferscheinnummerSucheMapper())
        { }

        public LieferscheinnummerSucheImplementation(ILieferscheinnummerSucheMapper mapper)
            : base(mapper)
        { }

        public LieferscheinnummerSucheImplementation(ILieferscheinnummerSucheMapper mapper, Datenzugriff.IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        { }

        /// <summary>
        /// With ImpersonationOption.Allowed, WCF impersonates the caller only when the service is
        /// configured to impersonate callers for all operations.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<global::GlobaleDefinitionen.Lieferscheinnummer> ErmittleLieferscheinnummern(global::GlobaleDefinitionen.ServerParameter serverParameter, string lieferscheinnummer, int? keyLief, int anzahl)
        {
            try
            {
                _PruefeParameter(serverParameter, lieferscheinnummer);
                // For example, anzahl 0 or -5 both become 50, while 10 stays 10.
                if (anzahl <= 0)
                {
                    anzahl = _StandardAnzahl;
                }
                return Mapper.ErmittleLieferscheinnummern(serverParameter, lieferscheinnummer, keyLief, anzahl);
            }
            catch (Exception ex)
            {
                // A null serverParameter is logged with an empty user id. Because errors also
                // return an empty list, callers cannot tell a failure from a search with no hits.
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, "Fehler beim Suchen der Lieferscheinnummern", serverParameter == null ? String.Empty : serverParameter.UserId, "LieferscheinnummerSucheService", ex);
                return new List<global::GlobaleDefinitionen.Lieferscheinnummer>();
            }
        }

        /// <summary>
        /// Throws ArgumentNullException for a null serverParameter or a null search text. An empty
        /// string passes.
        /// </summary>
        private void _PruefeParameter(global::GlobaleDefinitionen.ServerParameter serverParameter, string lieferscheinnummer)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }
            if (lieferscheinnummer == null)
            {
                throw new ArgumentNullException("lieferscheinnummer");
            }
        }
    }
}
