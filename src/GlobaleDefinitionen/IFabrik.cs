namespace GlobaleDefinitionen
{
	/// <summary>
	/// Creates objects of a requested type; a factory gives null for a type it does not make.
	/// </summary>
	public interface IFabrik
	{
		T Erzeuge<T>() where T : class;

		/// <summary>
		/// The parameter tells which object is wanted (a booking, a task, ...).
		/// </summary>
		T Erzeuge<T>(object parameter) where T : class;
	}
}
