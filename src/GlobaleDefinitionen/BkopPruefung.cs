namespace GlobaleDefinitionen
{
	/// <summary>
	/// Placeholder rule: no check is performed, so every Bkop field always passes with an empty
	/// FehlerObjekt.
	/// </summary>
	public	class	BkopPruefung : PruefungBasis<Bkop>
	{
		public	override	FehlerObjekt	FuehrePruefungenDurch	(Bkop	element, string propertyName)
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
