using UnityEngine;

/// <summary>
/// Opens popups from their prefabs under itself and closes them.
/// </summary>
public class csPopupController : MonoBehaviour {

	// The ad banner's height; popups move up by half of it while ads are hidden.
	public float mBannerHeight = 0f;

	public GameObject ShowPopup(string _prefabName, csEventReceiver _listener = null, string _tag = "")
	{
		GameObject t_Popup = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString(_prefabName);
		t_Popup.transform.parent = transform;
		t_Popup.transform.localPosition = Vector3.zero;
		t_Popup.GetComponent<csPopup>().SetPopupInfo(this, _listener, _tag);
		return t_Popup;
	}

	public void CloseObject(GameObject _object)
	{
		Destroy(_object);
	}

	public float GetBannerHeight()
	{
		return mBannerHeight;
	}
}
