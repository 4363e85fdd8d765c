namespace GlobaleDefinitionen
{
	/// <summary>
	/// Placeholder rule: no check is performed, so every Akek field always passes with an empty
	/// FehlerObjekt.
	/// </summary>
	public	class	AkekPruefung : PruefungBasis<Akek>
	{
		public	override	FehlerObjekt	FuehrePruefungenDurch	(Akek	element, string propertyName)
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
