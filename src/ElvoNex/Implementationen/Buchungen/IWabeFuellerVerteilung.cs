using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
  /// <summary>
  /// Interface für den Warenbewegunslisfüller 
  /// </summary>
  public interface IWabeFuellerVerteilung
  {
    /// <summary>
    /// Builds the goods movements of a distribution booking without storing them.
    /// </summary>
    IList<Wabe> ErstelleWarenbewegungslisteAus(IBuchungVerteilung buchung);

    FehlerObjekt SpeichereWarenbewegungenOhneTransferkonto(IBuchungVerteilung buchung);

    FehlerObjekt SpeichereWarenbewegungenMitTransferkonto(IBuchungVerteilung buchung);

    /// <summary>
    /// Removes the goods movements stored for the booking.
    /// </summary>
    FehlerObjekt LoescheWarenbewegungenFuer(IBuchungVerteilung buchung);

    FehlerObjekt Fuelle(IBuchungVerteilung buchung);

    // Initialise wird hinzugefügt, da ein IDbZugriff-Objekt übergegeben werden
    // muss und nicht im Konstruktor übergeben wird.
    void Initialisiere(IDbZugriff dbZugriff);

  }
}
