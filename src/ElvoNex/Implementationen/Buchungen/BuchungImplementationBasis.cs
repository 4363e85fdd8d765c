using System.Collections.Generic;
using System.Linq;

using GlobaleDefinitionen;
using GlobaleDefinitionen.Interfaces.Buchungen;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.Buchungen
{
    using System;

    /// <summary>
    /// Enthaelt die grundlegende Funktionalitaet fuer Buchungsimplementationen. 
    /// </summary>
	[global::System.ServiceModel.ServiceBehavior(IncludeExceptionDetailInFaults = true), global::System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = global::System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    // ReSharper disable once UnusedMember.Global
    public class BuchungImplementationBasis<T1> : IBuchungService<T1> where T1 : IBuchung
    {
        #region Fields

        /// <summary>
        /// Factory method for creating a <see cref="IDbSession"/>.
        /// </summary>
        private readonly IDbSessionFactory _DbSessionFactory;

        /// <summary>
        /// Buchungsverarbeiter fuer Buchungsimplementation
        /// </summary>
        private readonly IBuchungsverarbeiter _Buchungsverarbeiter;

        /// <summary>
        /// Factory method for creating a <see cref="global::GlobaleDefinitionen.FehlerObjekt"/>
        /// </summary>
        protected Func<FehlerObjekt> _FehlerObjekt = () => new FehlerObjekt();

        /// <summary>
        /// Factory method for creating a <see cref="IDbSession"/>.
        /// </summary>
        private readonly Func<IDbSession> _DbSession;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BuchungImplementationBasis{T1}"/> class.
        /// </summary>
        public BuchungImplementationBasis() : this(new DbSessionFactory(), new Buchungsverarbeiter())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BuchungImplementationBasis{T1}"/> class.
        /// </summary>
        /// <param name="factory">Session factory.</param>
        /// <param name="buchungsverarbeiter">Buchungsverarbeiter fuer Buchungsimplementation</param>
        public BuchungImplementationBasis(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter)
        {
            _DbSessionFactory = factory;
            _DbSession = () => _DbSessionFactory.CreateSession();
            _Buchungsverarbeiter = buchungsverarbeiter;
        }

        #endregion

        #region Properties

        /// <inheritdoc />
        public IList<IBuchungsergebnis> BuchungsergebnisListe => _Buchungsverarbeiter.BuchungsergebnisListe;

        #endregion

        #region Methods

        /// <inheritdoc />
        /// <summary>
        /// Behandelt die Wirkung der Buchungen auf den Bestand
        /// </summary>
        [global::System.ServiceModel.OperationBehavior(Impersonation = global::System.ServiceModel.ImpersonationOption.Allowed)]
        public FehlerObjekt Buche(IList<T1> buchungen)
        {
            // A null or empty list is not an error; it returns an empty error object without
            // opening a session.
            if (_DieBuchungslisteIstUngueltigOderLeer(buchungen)) return new FehlerObjekt();

            // Preparation runs before any transaction is opened, so a failed preparation leaves
            // the database untouched.
            var fehlerObjekt = _BereiteBuchungenVor(buchungen);
            if (fehlerObjekt.HatFehler()) return fehlerObjekt;

            // Commit or rollback is decided by the session around _Buche, based on the returned
            // error object.
            return _DbSession().FuehreInTransaktionAus(dbZugriff => _Buche(buchungen, dbZugriff));
        }

        /// <summary>
        /// Virtuelle Methode, welche Buchungen unmittelbar vor dem eigentlichen Buchungsvorgang verarbeiten kann.
        /// Diese Methode wird in jeder Implementierung ueberschrieben, falls extra Vorbereitungen getroffen werden sollen.
        /// </summary>
        /// <param name="buchungen">vorzubereitende Buchungen</param>
        /// <returns>Fehlerobjekt</returns>
        protected virtual FehlerObjekt _BereiteBuchungenVor(IList<T1> buchungen)
        {
            return new FehlerObjekt();
        }

        /// <summary>
        /// Sch&uuml;tzt vor ung&uuml;ltigen bzw. einer leeren Liste von Buchungen.
        /// </summary>
        /// <param name="buchungen">Zu pr&uuml;fende Liste an Buchungen.</param>
        /// <returns>Liefert <c>true</c> zur&uuml;ck, falls die Liste an Buchungen ung&uuml;ltig bzw. leer ist; andernfalls <c>false</c>.</returns>
        private static bool _DieBuchungslisteIstUngueltigOderLeer(IList<T1> buchungen)
        {
            return buchungen == null || buchungen.Count == 0;
        }

        /// <summary>
        /// Behandelt die Wirkung der Buchungen auf den Bestand
        /// </summary>
        public FehlerObjekt Buche(IList<T1> buchungen, IDbZugriff dbZugriff)
        {
            // Uses the caller's data access, so the caller owns the transaction.
            return _Buche(buchungen, dbZugriff);
        }

        private FehlerObjekt _Buche(IEnumerable<T1> buchungen, IDbZugriff dbZugriff)
        {
            // The processor must be bound to this data access before posting, or it would post
            // outside the given transaction.
            _Buchungsverarbeiter.InitialisiereVerarbeiter(dbZugriff);
            return _Buche(buchungen);

        }

        private FehlerObjekt _Buche(IEnumerable<T1> buchungen)
        {
            // Created through the overridable factory so subclasses or tests can supply their own
            // error object.
            var fehlerObjekt = _FehlerObjekt();
            _Buchungsverarbeiter.Buche(_WandleBuchungenFuerDenVerarbeiter(buchungen), fehlerObjekt);

            if (fehlerObjekt.HatFehler())
            {
                // The log user comes from the first booking; with no bookings an empty user is
                // logged.
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, fehlerObjekt.ToString(), buchungen == null || !buchungen.Any() ? string.Empty : buchungen.First().Parameter.UserId, "IPOS", null);
            }

            return fehlerObjekt;
        }

        /// <summary>
        /// Behandelt die Wirkung der Buchungen auf den Bestand ohne Transaktion
        /// </summary>
        /// <param name="buchungen">Buchungen</param>
        /// <returns>Fehlerobjekt</returns>
        public FehlerObjekt BucheOhneTransaktion(IList<T1> buchungen)
        {
            // Binds the processor to a connection of its own without opening a transaction, so
            // each procedure call stands alone and nothing is rolled back across bookings.
            using (var verbindung = DbZugriff.OeffneVerbindung())
            {
                return _Buche(buchungen, new DbZugriff(verbindung, null));
            }
        }

        private IList<IBuchung> _WandleBuchungenFuerDenVerarbeiter(IEnumerable<T1> buchungen)
        {
            // Materialised once so the processor works on a fixed list even if the source is
            // lazily enumerated.
            return buchungen.Cast<IBuchung>().ToList();
        }

        #endregion
    }
}
