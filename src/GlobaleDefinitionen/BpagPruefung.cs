namespace GlobaleDefinitionen
{
	/// <summary>
	/// Placeholder rule: no check is performed, so every Bpag field always passes with an empty
	/// FehlerObjekt.
	/// </summary>
	public	class	BpagPruefung : PruefungBasis<Bpag>
	{
		public	override	FehlerObjekt	FuehrePruefungenDurch	(Bpag	element, string propertyName)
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
