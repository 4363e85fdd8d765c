using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// A service implementation that can be bound to an open database access, so it works in the
	/// caller's transaction.
	/// </summary>
	public interface IImplementation<T>
	{
		void InitialisiereImplementation(IDbZugriff dbZugriff);
	}
}
