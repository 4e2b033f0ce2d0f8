/*
 * Stores bools as PlayerPrefs ints; any stored value other than 1 reads back as false.
 */
using UnityEngine;

// Flags kept in PlayerPrefs (1 or 0).
public static class DataSerializeMgr
{
	public static bool GetBool(string key, bool defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
	}

	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
}
