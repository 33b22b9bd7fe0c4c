/*
 * Passing the tile once the activation key is "Y" spawns a big-mouth monster at
 * mMonsterCreateTile, shakes the screen and plays a slam.
 */
using UnityEngine;

public class csEventController_2_40_PassTileMonsterTrigger : csTileEventBase {

	public csTileInfo mMonsterCreateTile;
	public string mActivateKey = string.Empty;

	public override void CustomStart() {
		base.CustomStart();
	}

	public override void PassTile() {
		base.PassTile();
		if(mInfoController.GetStringData(mActivateKey) == "Y" && mInfoController.GetStringData(mEventKey) != "Y") {
			// Setting the event key before spawning makes this fire only once.
			mInfoController.SetStringData(mEventKey, "Y");
			mPlayController.MonsterAppear("monster_big_mouth", mMonsterCreateTile, 10.0f, 20.0f);
			mPlayController.ShakeScreen();
			mPlayController.AudioPlay("sound_3_77_slam");
		}
	}
}
