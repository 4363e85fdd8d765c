namespace GlobaleDefinitionen
{
	/// <summary>
	/// A task of the scheduler as it is handed to its ITaskAusfuehrer.
	/// </summary>
	public class Task
	{
	}
}
