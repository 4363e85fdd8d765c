namespace GlobaleDefinitionen
{
	/// <summary>
	/// Placeholder rule: no check is performed, so every Abes field always passes with an empty
	/// FehlerObjekt.
	/// </summary>
	public	class	AbesPruefung : PruefungBasis<Abes>
	{
		public	override	FehlerObjekt	FuehrePruefungenDurch	(Abes	element, string propertyName)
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
