// Stand-in for UnityEngine.Resources (not Unity): a prefab the host registered under the path, else a text file under the output's Resources/ folder.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly string[] s_textExtensions = { ".csv", ".txt", ".bytes" };

		public static Object Load(string path)
		{
			GameObject prefab = EngineDriver.LoadPrefab(path);
			if (prefab != null)
				return prefab;
			string baseName = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			foreach (string ext in s_textExtensions)
			{
				string file = baseName + ext;
				if (File.Exists(file))
				{
					return new TextAsset(Path.GetFileName(path), File.ReadAllText(file));
				}
			}
			return null;
		}
	}
}
