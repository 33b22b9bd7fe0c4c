/*
 * Passing the tile while the activation key is "Y" and this event's key is not yet "Y" plays a
 * knife sound and places a pooled knife at each listed position.
 */
using UnityEngine;

public class csEventController_2_39_KnifeTrigger : csTileEventBase {

	public Vector2[] mKnifePositions; 
	public string mEventActivateKey = string.Empty;

	public override void CustomStart() {
		base.CustomStart();
	}

	public override void PassTile() {
		base.PassTile();
		if(mInfoController.GetStringData(mEventActivateKey) == "Y" && mInfoController.GetStringData(mEventKey) != "Y") {
			mPlayController.AudioPlay("sound_3_40_knife");
			foreach(Vector2 vPos in mKnifePositions) {
				GameObject knifeObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("Room_2_25_knife");
				knifeObj.transform.position = vPos;
			}
		}
	}
}
