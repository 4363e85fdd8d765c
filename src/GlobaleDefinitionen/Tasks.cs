namespace GlobaleDefinitionen
{
	/// <summary>
	/// The tasks the scheduler can run; the factories make their executors from these names.
	/// </summary>
	public enum Tasks
	{
		AlteTransfersLoeschenAlle
	}
}
