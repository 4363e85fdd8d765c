/*
 * Declares one DispoPlus position: branch, size reference, quantity, the EK and VK prices with
 * Kurs, optional Fs values and optional keys.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of one position of the procedure ipos_buch_dispoplus.
    /// </summary>
    public interface IBuchungsparameterDispoPlusPosition
    {
        int KeyFili { get; set; }

        byte PosRef { get; set; }

        decimal Menge { get; set; }

        /// <summary>
        /// EkLief, Kurs, EkBrutto, EkKosten and EkNetto are separate values; nothing here derives
        /// one from another.
        /// </summary>
        decimal EkLief { get; set; }

        decimal Kurs { get; set; }

        decimal EkBrutto { get; set; }

        decimal EkKosten { get; set; }

        decimal EkNetto { get; set; }

        decimal VkAktBrutto { get; set; }

        decimal VkSollBrutto { get; set; }

        string FsName { get; set; }

        int? FsAnzahl { get; set; }

        int? FsMenge { get; set; }

        string FsBez { get; set; }

        string FsEan { get; set; }

        string Referenz { get; set; }

        /// <summary>
        /// KeyFiliLieferung, KeyPrak, KeyAkez and Valuta are nullable.
        /// </summary>
        int? KeyFiliLieferung { get; set; }

        int? KeyPrak { get; set; }

        int? KeyAkez { get; set; }

        int? Valuta { get; set; }
    }
}
