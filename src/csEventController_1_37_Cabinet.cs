using UnityEngine;

/// <summary>
/// A cabinet of room 1_37, shown closed until the beaker is taken.
/// </summary>
public class csEventController_1_37_Cabinet : MonoBehaviour {

	public GameObject mOpenObj;
	public GameObject mCloseObj;

	public void OpenCabinet()
	{
		mOpenObj.SetActive(true);
		mCloseObj.SetActive(false);
	}
}
