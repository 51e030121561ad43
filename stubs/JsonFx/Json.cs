// Stand-in for JsonFx.Json: hands on to System.Text.Json, public fields included.
using System.Text.Json;

namespace JsonFx.Json
{
	static class Options
	{
		internal static readonly JsonSerializerOptions Fields = new JsonSerializerOptions
		{
			IncludeFields = true,
			NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals,
		};
	}

	public class JsonWriter
	{
		public static string Serialize(object value) { return JsonSerializer.Serialize(value, value.GetType(), Options.Fields); }
	}

	public class JsonReader
	{
		public static T Deserialize<T>(string value) { return JsonSerializer.Deserialize<T>(value, Options.Fields); }
	}
}
