using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Interface für <see cref="BucherMengenKorrekturFuerLagerRetoure"/>
    /// </summary>
    public interface IBucherMengenKorrekturFuerLagerRetoure
    {
        /// <summary>
        /// Has to be called before Buche so that the booking runs on the given database access.
        /// </summary>
        void InitialisiereBucher(IDbZugriff dbZugriff);

        /// <exception cref="LoggingPreventingException">
        /// Wenn der <see cref="IWabeMengenVerteiler"/>, die <see cref="Wabe"/> nicht zuordnen kann
        /// </exception>
        /// <exception cref="LogItException">
        /// Wenn sein Oberobjekt das Schreiben der änderung trotz bestandener Prüfung 
        /// aufgrund geänderter Daten verweigert
        /// </exception>
        Ergebnis Buche(ServerParameter serverParameter, IBuchungMengenKorrekturFuerLagerRetoure buchung);
    }
}
