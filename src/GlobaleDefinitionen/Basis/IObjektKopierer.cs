namespace GlobaleDefinitionen.Basis
{
	/// <summary>
	/// Makes deep copies, so a change of the copy leaves the source unchanged.
	/// </summary>
	public interface IObjektKopierer
	{
		T KopiereObjekt<T>(T quelle);
	}
}
