namespace GlobaleDefinitionen
{
	/// <summary>
	/// Base of the bookings: who books, and which documents the booking prints.
	/// </summary>
	public class Buchung : IBuchung
	{
		public ServerParameter Parameter { get; set; }

		public bool DruckeEtikett { get; set; }

		public bool DruckeKarteiKarte { get; set; }

		public bool DruckeLieferschein { get; set; }
	}
}
