using System;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class AuftragsnummerSucheImplementation : ImplementationenBasis<Auftragsnummer, IAuftragsnummerSucheMapper>, IAuftragsnummerSucheService
    {
        #region Fields

        /// <summary>
        /// Used when the caller passes zero or a negative count.
        /// </summary>
        private const int _StandardAnzahl = 50;
        private int _Anzahl;

        #endregion Fields

        #region Constructor

        public AuftragsnummerSucheImplementation()
            : this(new AuftragsnummerSucheMapper())
        { }

        public AuftragsnummerSucheImplementation(IAuftragsnummerSucheMapper mapper)
            : base(mapper)
        { }

        public AuftragsnummerSucheImplementation(IAuftragsnummerSucheMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        { }

        #endregion Constructor

        #region IAuftragsnummerSucheService

        /// <summary>
        /// Ermittelt eine Liste mögliche, bereits vergebener, Auftragsnummern aus eigenen Aufträgen.
        /// Dabei kann die Liste in der Anzahl reduziert werden.
        /// </summary>
        /// <param name="serverParameter">
        /// Die aktuellen Server-Parameter.
        /// </param>
        /// <param name="auftragsnummer">
        /// Die aktuell eingegebene Auftragsnummer.
        /// </param>
        /// <param name="keyLief">
        /// Option: Der primäre Schlüssel eines Liferanten für eine eventuelle Filterung.
        /// Default = null
        /// </param>
        /// <param name="anzahl">
        /// Option: Die Anzahl der zu ermittelnden Auftragsnummern (Standard = 50)
        /// </param>
        /// <returns>
        /// Eine Liste der möglichen Auftragsnummern
        /// </returns>
        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public IList<Auftragsnummer> ErmittleEigeneAuftragsnummern(ServerParameter serverParameter, string auftragsnummer, int? keyLief, int anzahl)
        {
            // Validation must run before the mapper call, because it sets _Anzahl, which is read
            // on the next line.
            _PruefeParameter(serverParameter, auftragsnummer, anzahl);
            return Mapper.ErmittleEigeneAuftragsnummern(serverParameter, auftragsnummer, keyLief, _Anzahl);
        }

        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public IList<Auftragsnummer> ErmittleFremdAuftragsnummern(ServerParameter serverParameter, string auftragsnummer, int? keyLief, int anzahl)
        {
            _PruefeParameter(serverParameter, auftragsnummer, anzahl);
            return Mapper.ErmittleFremdAuftragsnummern(serverParameter, auftragsnummer, keyLief, _Anzahl);
        }

        /// <summary>
        /// Stores the effective count in an instance field rather than returning it. Both service
        /// methods read it immediately after this call.
        /// </summary>
        private void _PruefeParameter(ServerParameter serverParameter, string auftragsnummer, int anzahl)
        {
            _PruefeParameter(serverParameter, auftragsnummer);
            
            // Any count of zero or less falls back to 50. For example, anzahl = 0 gives TOP 50 and
            // anzahl = 10 gives TOP 10.
            _Anzahl = anzahl > 0 ? anzahl : _StandardAnzahl;
        }

        private void _PruefeParameter(ServerParameter serverParameter, string auftragsnummer)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }

            // Only null is rejected. An empty string is passed on to the LIKE search.
            if (auftragsnummer == null)
            {
                throw new ArgumentNullException("auftragsnummer");
            }
        }

        #endregion IAuftragsnummerSucheService            
    }
}
