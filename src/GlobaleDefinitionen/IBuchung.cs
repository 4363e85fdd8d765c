namespace GlobaleDefinitionen
{
	/// <summary>
	/// A booking; the server parameters say for whom and from where it is made.
	/// </summary>
	public interface IBuchung
	{
		ServerParameter Parameter { get; }
	}
}
