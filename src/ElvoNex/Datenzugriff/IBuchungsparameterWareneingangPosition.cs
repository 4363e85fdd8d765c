/*
 * Holds the quantity, purchase and sale prices, costs, and order and key numbers of one goods
 * receipt position.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of one position of the procedure ipos_buch_wareneingang.
    /// </summary>
    public interface IBuchungsparameterWareneingangPosition
    {
        int KeyFili { get; set; }

        int PosRef { get; set; }

        decimal Menge { get; set; }

        decimal EkNetto { get; set; }

        decimal EkBrutto { get; set; }

        decimal VkAkt { get; set; }

        decimal VkSoll { get; set; }

        decimal EkKosten { get; set; }

        int BestNr { get; set; }

        int KeyFiliBst { get; set; }

        short LfdNr { get; set; }

        int KeyDadk { get; set; }

        int KeyDadp { get; set; }

        /// <summary>
        /// The only nullable member; all other members are value types and always hold a number.
        /// </summary>
        int? KeyVert { get; set; }

        int KeyAkez { get; set; }
    }
}
