/*
 * Runs the Rqts check for one property name and always returns a new FehlerObjekt, because neither
 * the "FeldName" case nor the empty-name branch adds anything to it.
 */
namespace GlobaleDefinitionen
{
	public	class	RqtsPruefung : PruefungBasis<Rqts>
	{
		public	override	FehlerObjekt	FuehrePruefungenDurch	(Rqts	element, string propertyName)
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
