using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff.Buchungen
{
    /// <summary>
    /// Deletes old transfers with the stored procedure ipos_buch_altetransfersloeschen.
    /// </summary>
    public class AusfuehrerAlteTransfersLoeschen : SpAusfuehrer<IBuchungsparameterAlteTransfersLoeschen, Buchungsergebnis>
    {
        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_altetransfersloeschen";
        }
    }
}
