namespace ElvoNex.Datenzugriff.Buchungen
{
    /// <summary>
    /// Books with the stored procedure ipos_buch_mengenkorrekturfuerlagerretoure, one call a
    /// position.
    /// </summary>
    public class AusfuehrerMengenKorrekturFuerLagerRetoure : SpAusfuehrer<IBuchungsparameterMengenKorrekturFuerLagerRetoure, BuchungsergebnisMengenKorrekturFuerLagerRetoure>, IAusfuehrerMengenKorrekturFuerLagerRetoure
    {
        public AusfuehrerMengenKorrekturFuerLagerRetoure()
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_mengenkorrekturfuerlagerretoure";
        }
    }
}
