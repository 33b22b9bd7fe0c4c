/*
 * Stores "Y" under the event key when this object gets disabled.
 */
using UnityEngine;

public class csEventController_2_14_KeyDisable : csTileEventBase {
	
	void OnDisable() {
		if(mInfoController.GetStringData(mEventKey) != "Y") {
			mInfoController.SetStringData(mEventKey, "Y");
		}
	}
}
