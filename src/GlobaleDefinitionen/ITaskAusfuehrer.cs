namespace GlobaleDefinitionen
{
	/// <summary>
	/// Runs one task of the scheduler.
	/// </summary>
	public interface ITaskAusfuehrer
	{
		/// <summary>
		/// Whether the last run ended without error.
		/// </summary>
		bool ExportErfolgreich { get; }

		void FuehreAus(Task task, ServerParameter parameter);
	}
}
