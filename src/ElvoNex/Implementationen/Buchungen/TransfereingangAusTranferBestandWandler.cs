/*
 * Turns transfer stock records (Trbe) into a single transfer-receipt booking. An empty list gives
 * a booking with the same header fields but no positions. Otherwise positions are taken from the
 * records in order of booking date, oldest first, until the requested quantity is used up. The PC
 * name comes from the injected IPcNameErsteller, fed with the editor from the server parameters.
 */
using System.Collections.Generic;
using System.Linq;

using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using ElvoNex.Tools.Basis;

namespace ElvoNex.Implementationen.Buchungen
{
   public class TransfereingangAusTranferBestandWandler : ITransfereingangAusTranferBestandWandler
   {
      private readonly IPcNameErsteller _PcNameErsteller;

      public TransfereingangAusTranferBestandWandler() : this(new PcNameErsteller()){}

      public TransfereingangAusTranferBestandWandler(IPcNameErsteller pcNameErsteller)
      {
         _PcNameErsteller = pcNameErsteller;
      }

      public BuchungTransfereingang WandleFuer(ServerParameter serverParameter, IList<Trbe> bestaende, TrfsBuchnungsEinstellungen buchungsEinstellungen, int keyPers)
      {
         // The empty case ignores keyPers, since no position is created that could carry it.
         if (!bestaende.Any())
         {
            return _ErstelleLeereBuchung(serverParameter, buchungsEinstellungen);
         }

         return _ErstelleBuchung(serverParameter, bestaende, buchungsEinstellungen, keyPers);
      }

      private BuchungTransfereingang _ErstelleBuchung(ServerParameter serverParameter, IEnumerable<Trbe> bestaende, TrfsBuchnungsEinstellungen buchungsEinstellungen, int keyPers)
      {
         // Header fields are set the same way as in _ErstelleLeereBuchung.
         return new BuchungTransfereingang
         {
            Parameter = serverParameter,
            PcName = _PcNameErsteller.Erstelle(serverParameter.Editor),
            DruckeLieferschein = buchungsEinstellungen.DruckVorgabe.Lieferschein,
            Positionen = _ErstellePositionen(serverParameter, bestaende, buchungsEinstellungen, keyPers)
         };
      }

      private IList<BuchungTransfereingangPosition> _ErstellePositionen(ServerParameter serverParameter, 
         IEnumerable<Trbe> bestaende, TrfsBuchnungsEinstellungen buchungsEinstellungen, 
         int keyPers)
      {
         var positionen = new List<BuchungTransfereingangPosition>();
         // A quantity of zero or less books all of the stock.
         var gewuenschteMenge = buchungsEinstellungen.Menge > 0 ? buchungsEinstellungen.Menge : (int)bestaende.Sum(b => b.trbe_menge);

         // Sorting by booking date makes the oldest stock records get used first.
         var sortierteBestaende = bestaende.OrderBy(b => b.trbe_buchdatum).ToList();
         foreach (var bestand in sortierteBestaende)
         {
            // Once the requested quantity is covered, the remaining records get no position.
            if (gewuenschteMenge <= 0)
            {
               break;
            }

            // For example, a requested quantity of 7 against records of 5 (older) and 4 (newer)
            // gives positions of 5 and 2. If the request exceeds the total stock, every record is
            // booked in full and the excess is dropped.
            var mengeInDieserPosition = gewuenschteMenge >= bestand.trbe_menge ? 
               bestand.trbe_menge : gewuenschteMenge;

            positionen.Add(new BuchungTransfereingangPosition
            {
               KeyAgru = bestand.trbe_key_agru,
               KeyAaus = bestand.trbe_key_aaus,
               VonKeyFiliale = bestand.trbe_key_fili_von,
               AnKeyFiliale =  bestand.trbe_key_fili_an,
               ArtikelLieferscheinnummer = null,
               PosRef = bestand.trbe_pos_ref,
               BkorNummer = bestand.trbe_t_bkor_nummer,
               BkorBeBwNr = 0,
               Menge = (int)mengeInDieserPosition,
               KeyPers = keyPers,
               Buchungsdatum = buchungsEinstellungen.Buchungsdatum
            });

            // Reduces what is still open by the amount just booked, which ends the loop when it
            // reaches zero.
            gewuenschteMenge -= (int)mengeInDieserPosition;
         }

         return positionen;
      }

      private BuchungTransfereingang _ErstelleLeereBuchung(ServerParameter serverParameter, 
                                                          TrfsBuchnungsEinstellungen buchungsEinstellungen)
      {
         return new BuchungTransfereingang
         {
            Parameter = serverParameter,
            PcName = _PcNameErsteller.Erstelle(serverParameter.Editor),
            DruckeLieferschein = buchungsEinstellungen.DruckVorgabe.Lieferschein,
            Positionen = new List<BuchungTransfereingangPosition>()
         };
      }
   }
}
