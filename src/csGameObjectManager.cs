using UnityEngine;

/// <summary>
/// Makes game objects from the prefabs under Resources/Prefabs.
/// </summary>
public class csGameObjectManager {

	private static csGameObjectManager mInstance = null;

	public static csGameObjectManager GetInstance()
	{
		if(mInstance == null) mInstance = new csGameObjectManager();
		return mInstance;
	}

	public GameObject GetGameObjectFromPrefabString(string _prefabName, string _path = "")
	{
		return Object.Instantiate(Resources.Load("Prefabs/" + _path + _prefabName)) as GameObject;
	}
}
