namespace GlobaleDefinitionen
{
	/// <summary>
	/// Placeholder rule: no check is performed, so every Bpar field always passes with an empty
	/// FehlerObjekt.
	/// </summary>
	public	class	BparPruefung : PruefungBasis<Bpar>
	{
		public	override	FehlerObjekt	FuehrePruefungenDurch	(Bpar	element, string propertyName)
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
