using Newtonsoft.Json;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Writes objects as JSON and reads them back (Json.NET).
	/// </summary>
	public class JsonSerialisierer : IJsonSerialisierer
	{
		public string Serialisiere(object objekt)
		{
			return JsonConvert.SerializeObject(objekt);
		}

		public T DeSerialisiere<T>(string json)
		{
			return JsonConvert.DeserializeObject<T>(json);
		}
	}
}
