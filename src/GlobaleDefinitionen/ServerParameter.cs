namespace GlobaleDefinitionen
{
	/// <summary>
	/// Passed into every service call: the client whose data the call reads and writes.
	/// </summary>
	public class ServerParameter
	{
		public byte Mandant { get; set; }
	}
}
