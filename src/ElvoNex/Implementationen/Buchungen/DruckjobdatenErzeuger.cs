/*
 * Collects label and index-card print data for a list of bookings. For each booking, a factory
 * supplies a print-data generator, which may receive the database access, then produces its data
 * and has its entries appended to the two public lists. InitialisiereDbZugriff must be called
 * before ErzeugeDatenFuer to take effect, and each ErzeugeDatenFuer call starts both lists afresh.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.Buchungen
{
    public class DruckjobdatenErzeuger : IDruckjobdatenErzeuger
    {
        private readonly IFabrik _DruckjobdatenFabrik;
        /// <summary>
        /// Stays null unless InitialisiereDbZugriff was called; once set, it is handed to each
        /// generator.
        /// </summary>
        private IDbZugriff _DbZugriff;

        public void InitialisiereDbZugriff(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
        }

        public IList<IBuchungsparameterDruckjobsEtiketten> Etikettendaten { get; set; }
        public IList<IBuchungsparameterDruckjobsKarteikarten> Karteikartendaten { get; set; }

        public DruckjobdatenErzeuger()
            : this(new DruckjobdatenFabrik())
        {
        }

        public DruckjobdatenErzeuger(
            IFabrik druckjobdatenFabrik
            )
        {
            _DruckjobdatenFabrik = druckjobdatenFabrik;
        }

        public void ErzeugeDatenFuer(IList<IBuchung> buchungen)
        {
            // Replaces both lists, so results of an earlier call are discarded rather than
            // accumulated.
            _InitialisiereDruckjobdaten();
            _ErzeugeDruckjobdatenFuer(buchungen);
        }

        private void _InitialisiereDruckjobdaten()
        {
            Etikettendaten = new List<IBuchungsparameterDruckjobsEtiketten>();
            Karteikartendaten = new List<IBuchungsparameterDruckjobsKarteikarten>();
        }

        private void _ErzeugeDruckjobdatenFuer(IEnumerable<IBuchung> buchungen)
        {
            foreach (IBuchung buchung in buchungen)
            {
                var djdaten = _DruckjobdatenFabrik.Erzeuge<IDruckjobdaten>(buchung);

                // A booking for which the factory yields no generator contributes nothing.
                if (djdaten == null)
                {
                    continue;
                }
                if (_DbZugriff != null)
                {
                    djdaten.InitialisiereDbZugriff(_DbZugriff);
                }
                djdaten.ErzeugeDatenFuer(buchung);
                if (djdaten.Etikettendaten != null)
                {
                    // Entries with KeyAaus 255 are dropped; these are sold-out items. The same rule
                    // applies to index cards.
                    Etikettendaten.AddRange(djdaten.Etikettendaten.Where(x => x.KeyAaus != 255));
                }
                if (djdaten.Karteikartendaten != null)
                {
                    Karteikartendaten.AddRange(djdaten.Karteikartendaten.Where(x => x.KeyAaus != 255));
                }
            }
        }
    }
}
