namespace GlobaleDefinitionen
{
	/// <summary>
	/// Placeholder rule: no check is performed, so every Prla field always passes with an empty
	/// FehlerObjekt.
	/// </summary>
	public	class	PrlaPruefung : PruefungBasis<Prla>
	{
		public	override	FehlerObjekt	FuehrePruefungenDurch	(Prla	element, string propertyName)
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
