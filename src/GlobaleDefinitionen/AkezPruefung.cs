namespace GlobaleDefinitionen
{
	/// <summary>
	/// Placeholder rule: no check is performed, so every Akez field always passes with an empty
	/// FehlerObjekt.
	/// </summary>
	public	class	AkezPruefung : PruefungBasis<Akez>
	{
		public	override	FehlerObjekt	FuehrePruefungenDurch	(Akez	element, string propertyName)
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
