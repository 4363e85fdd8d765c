namespace GlobaleDefinitionen
{
	/// <summary>
	/// Base of the record checks. An empty property name checks the whole record.
	/// </summary>
	public abstract class PruefungBasis<T>
	{
		public abstract FehlerObjekt FuehrePruefungenDurch(T element, string propertyName);

		public FehlerObjekt Pruefe(T element)
		{
			return FuehrePruefungenDurch(element, null);
		}
	}
}
