namespace GlobaleDefinitionen
{
	/// <summary>
	/// Placeholder rule: no check is performed, so every Arek field always passes with an empty
	/// FehlerObjekt.
	/// </summary>
	public	class	ArekPruefung : PruefungBasis<Arek>
	{
		public	override	FehlerObjekt	FuehrePruefungenDurch	(Arek	element, string propertyName)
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
