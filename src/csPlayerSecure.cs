using UnityEngine;

/// <summary>
/// Reads the player's saved settings.
/// </summary>
public class csPlayerSecure {

	private static csPlayerSecure mInstance = null;

	public static csPlayerSecure GetInstance()
	{
		if(mInstance == null) mInstance = new csPlayerSecure();
		return mInstance;
	}

	public string GetString(string _key)
	{
		return PlayerPrefs.GetString(_key);
	}
}
