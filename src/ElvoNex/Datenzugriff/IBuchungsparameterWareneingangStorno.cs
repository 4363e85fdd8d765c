/*
 * Holds the client, editor, keys, Sortiment, the byte DjLieferschein, BkorReferenz and KeyPers for
 * cancelling a goods receipt.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterWareneingangStorno
    {
        byte Mandant { get; set; }

        int Editor { get; set; }

        int KeyAgru { get; set; }

        byte KeyAaus { get; set; }

        int KeyFili { get; set; }

        string Sortiment { get; set; }

        byte DjLieferschein { get; set; }

        string BkorReferenz { get; set; }

        int KeyPers { get; set; }
    }
}
