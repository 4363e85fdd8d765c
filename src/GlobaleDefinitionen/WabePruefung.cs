namespace GlobaleDefinitionen
{
	/// <summary>
	/// Placeholder rule: no check is performed, so every Wabe field always passes with an empty
	/// FehlerObjekt.
	/// </summary>
	public	class	WabePruefung : PruefungBasis<Wabe>
	{
		public	override	FehlerObjekt	FuehrePruefungenDurch	(Wabe	element, string propertyName)
		{
			FehlerObjekt	fehler	=	new FehlerObjekt();
			switch  (propertyName)
			{
				case "FeldName":
				break;
				default :
				if  (string.IsNullOrEmpty(propertyName))
				{
				}
				break;
			}
			return	fehler;
		}
	}
}
