namespace GlobaleDefinitionen
{
	/// <summary>
	/// What every call carries: the client, the user and the workstation it comes from.
	/// </summary>
	public class ServerParameter
	{
		public byte Mandant { get; set; }

		public string UserId { get; set; }

		public short Editor { get; set; }

		public string PcName { get; set; }

		public string Sprache { get; set; }
	}
}
