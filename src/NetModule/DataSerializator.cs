using System.Text.Json;

namespace NetModule
{
	// a request as the server reads it: JSON of its public fields
	public static class DataSerializator
	{
		private static JsonSerializerOptions m_options = new JsonSerializerOptions { IncludeFields = true };

		public static string Serialize<T>(T obj)
		{
			return JsonSerializer.Serialize<T>(obj, m_options);
		}
	}
}
