using System.IO;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen.Basis
{
	/// <summary>
	/// Deep copy through the DataContractSerializer, the serializer the services send their objects
	/// with: whatever crosses the wire is copied, members marked IgnoreDataMember are not.
	/// </summary>
	public class ObjektKopierer : IObjektKopierer
	{
		/// <summary>
		/// Null gives null.
		/// </summary>
		public T KopiereObjekt<T>(T quelle)
		{
			if (quelle == null)
			{
				return default(T);
			}

			var serializer = new DataContractSerializer(typeof(T));
			using (var stream = new MemoryStream())
			{
				serializer.WriteObject(stream, quelle);
				stream.Position = 0;
				return (T) serializer.ReadObject(stream);
			}
		}
	}
}
