namespace GlobaleDefinitionen
{
	/// <summary>
	/// Placeholder rule: no check is performed, so the prices always pass with an empty
	/// FehlerObjekt.
	/// </summary>
	public	class	ArtikelpreisePruefung : PruefungBasis<Artikelpreise>
	{
		public	override	FehlerObjekt	FuehrePruefungenDurch	(Artikelpreise	element, string propertyName)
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
