/*
 * Books an incoming transfer. BucheTransfereingangFuer forwards to a private helper, which returns
 * early on empty input. The helper has the injected ITransfereingangBuchungswandler convert all
 * positions into one BuchungTransfereingang and books it with BucheOhneTransaktion. The class also
 * overrides the base preparation hook _BereiteBuchungenVor, which returns an empty FehlerObjekt.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Interfaces.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Implementation des RFC-Bausteins <see cref="ITransfereingangService"/>
    /// </summary>
    public class TransfereingangImplementation : BuchungImplementationBasis<BuchungTransfereingang>, ITransfereingangService, IBuchungService<BuchungTransfereingang>
    {
        /// <summary>
        /// Unlike the storno services, this converter is not generic and returns a
        /// BuchungTransfereingang directly.
        /// </summary>
        private readonly ITransfereingangBuchungswandler _Buchungswandler;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public TransfereingangImplementation() :
            this(new TransfereingangBuchungswandler())
        { }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="buchungswandler">Buchungswandler</param>
        public TransfereingangImplementation(ITransfereingangBuchungswandler buchungswandler)
        {
            _Buchungswandler = buchungswandler;
        }

        /// <summary>
        /// Creates a default TransfereingangBuchungswandler and chains to the three-argument
        /// constructor.
        /// </summary>
        public TransfereingangImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter) : this(factory, buchungsverarbeiter, new TransfereingangBuchungswandler())
        { }

        public TransfereingangImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter, ITransfereingangBuchungswandler buchungswandler) 
            : base(factory, buchungsverarbeiter)
        {
            _Buchungswandler = buchungswandler;       
        }

        #region IBuchungService<BuchungTransfereingang> Members

        /// <summary>
        /// Bereitet die Buchungen vor (z. B. durch Anpassung von Interna oder durch Enrichment)
        /// </summary>
        /// <param name="buchungen"></param>
        /// <returns></returns>
        protected override FehlerObjekt _BereiteBuchungenVor(IList<BuchungTransfereingang> buchungen)
        {
            // Null or empty lists return an empty FehlerObjekt before anything else is checked.
            if (buchungen == null || !buchungen.Any()) { return new FehlerObjekt(); }

            return new FehlerObjekt();
        }

        #endregion

        #region ITransfereingangService Members

        public FehlerObjekt BucheTransfereingangFuer(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen)
        {
            // The public entry point only delegates, so the input check and the booking live in
            // the private helper.
            return _BucheTransfereingangFuer(serverParameter, positionen, buchungsEinstellungen);
        }

        /// <summary>
        /// Übernimmt die Daten aus der LSBP-Tabelle und bucht sie als Transfereingang im Backend
        /// Läuft im Hintergrund im eigenen Thread
        /// </summary>
        /// <param name="serverParameter"></param>
        /// <param name="positionen"></param>
        /// <param name="buchungsEinstellungen"> </param>
        /// <returns></returns>
        private FehlerObjekt _BucheTransfereingangFuer(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen)
        {
            // A null or empty position list books nothing and reports no error.
            if (positionen == null || !positionen.Any()) { return new FehlerObjekt(); }
            IList<BuchungTransfereingang> buchungen = _ErstelleBuchungTransfereingangFuer(serverParameter, positionen, buchungsEinstellungen);
            // Exceptions from conversion or booking are not caught here and reach the caller.
            return BucheOhneTransaktion(buchungen);
        }

        private IList<BuchungTransfereingang> _ErstelleBuchungTransfereingangFuer(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen)
        {
            // The list holds exactly one booking, which covers every position passed in.
            return new List<BuchungTransfereingang>
            {
                _Buchungswandler.WandleFuer(serverParameter, positionen, buchungsEinstellungen)
            };
        }
        #endregion
    }
}
