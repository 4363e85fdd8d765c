namespace ElvoNex.Datenzugriff.Buchungen
{
    /// <summary>
    /// The values of the procedure ipos_buch_altetransfersloeschen: it takes none.
    /// </summary>
    public class BuchungsparameterAlteTransfersLoeschen : IBuchungsparameterAlteTransfersLoeschen
    {
    }
}
