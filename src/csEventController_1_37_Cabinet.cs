using UnityEngine;

/// <summary>
/// A cabinet of room 1_37, shown closed until the beaker is taken. mEventKey is the beaker's event
/// key.
/// </summary>
public class csEventController_1_37_Cabinet : MonoBehaviour {

	public GameObject mOpenObj;
	public GameObject mCloseObj;
	public string mEventKey = string.Empty;

	void Start()
	{
		csGameInfoController t_InfoController = GameObject.Find("PlayGameController").GetComponent<csGameInfoController>();
		if(t_InfoController.GetStringData(mEventKey) == "Y") OpenCabinet();
	}

	public void OpenCabinet()
	{
		mOpenObj.SetActive(true);
		mCloseObj.SetActive(false);
	}
}
