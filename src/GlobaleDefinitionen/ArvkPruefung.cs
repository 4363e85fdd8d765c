namespace GlobaleDefinitionen
{
	/// <summary>
	/// Placeholder rule: no check is performed, so every Arvk field always passes with an empty
	/// FehlerObjekt.
	/// </summary>
	public	class	ArvkPruefung : PruefungBasis<Arvk>
	{
		public	override	FehlerObjekt	FuehrePruefungenDurch	(Arvk	element, string propertyName)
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
