namespace ElvoNex.Implementationen.Buchungen
{
    using ElvoNex.Datenzugriff;
    using ElvoNex.Datenzugriff.ParameterObjekte;

    using global::GlobaleDefinitionen;
    using global::GlobaleDefinitionen.Interfaces.Buchungen;

    /// <summary>
    /// Implementiert die Buchung Filialverschiebung, kann auch überschrieben werden.
    /// </summary>
    public class FilialverschiebungImplementation
: BuchungImplementationBasis<BuchungFilialverschiebung>, IFilialverschiebungService
    {
        #region Konstruktoren

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="FilialverschiebungImplementation"/> Klasse.
        /// </summary>
        public FilialverschiebungImplementation()
            : base()
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="FilialverschiebungImplementation"/> Klasse.
        /// </summary>
        /// <param name="factory">Die Datenbankverbindung.</param>
        /// <param name="buchungsverarbeiter">Die Buchungsverarbeitung.</param>
        public FilialverschiebungImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter)
            : base(factory, buchungsverarbeiter)
        {
        }

        #endregion Konstruktoren
    }
}
