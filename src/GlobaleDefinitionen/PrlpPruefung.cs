namespace GlobaleDefinitionen
{
	/// <summary>
	/// Placeholder rule: no check is performed, so every Prlp field always passes with an empty
	/// FehlerObjekt.
	/// </summary>
	public	class	PrlpPruefung : PruefungBasis<Prlp>
	{
		public	override	FehlerObjekt	FuehrePruefungenDurch	(Prlp	element, string propertyName)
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
