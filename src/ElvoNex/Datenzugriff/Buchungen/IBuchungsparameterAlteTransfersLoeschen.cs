/*
 * Marker interface without members for this deletion booking's parameters.
 */
namespace ElvoNex.Datenzugriff.Buchungen
{
    public interface IBuchungsparameterAlteTransfersLoeschen
    {
    }
}
