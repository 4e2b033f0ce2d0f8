// Stand-in for UnityEngine.PlayerPrefs (not Unity): strings, ints and floats by key, kept in the file the host names (else in memory).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_values = new Dictionary<string, object>();
		static string s_file;

		internal static void Open(string file)
		{
			s_values = new Dictionary<string, object>();
			s_file = file;
			if (file == null || !File.Exists(file))
				return;
			Dictionary<string, Dictionary<string, JsonElement>> saved = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, JsonElement>>>(File.ReadAllText(file));
			foreach (KeyValuePair<string, Dictionary<string, JsonElement>> kind in saved)
			{
				foreach (KeyValuePair<string, JsonElement> pair in kind.Value)
				{
					if (kind.Key == "int")
						s_values[pair.Key] = pair.Value.GetInt32();
					else if (kind.Key == "float")
						s_values[pair.Key] = pair.Value.GetSingle();
					else
						s_values[pair.Key] = pair.Value.GetString();
				}
			}
		}

		public static void Save()
		{
			if (s_file == null)
				return;
			Dictionary<string, Dictionary<string, object>> saved = new Dictionary<string, Dictionary<string, object>>();
			saved["string"] = new Dictionary<string, object>();
			saved["int"] = new Dictionary<string, object>();
			saved["float"] = new Dictionary<string, object>();
			foreach (KeyValuePair<string, object> pair in s_values)
			{
				string kind = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				saved[kind][pair.Key] = pair.Value;
			}
			File.WriteAllText(s_file, JsonSerializer.Serialize(saved));
		}

		static void Set(string key, object value)
		{
			s_values[key] = value;
			// Every set writes the whole file at once, unlike Unity, which keeps changes in memory
			// until Save is called or the application quits.
			Save();
		}

		public static void SetString(string key, string value) { Set(key, value); }
		public static void SetInt(string key, int value) { Set(key, value); }

		public static string GetString(string key) { return GetString(key, ""); }
		public static int GetInt(string key) { return GetInt(key, 0); }

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return s_values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return s_values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
	}
}
