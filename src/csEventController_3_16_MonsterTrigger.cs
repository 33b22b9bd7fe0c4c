/*
 * Springs a monster when the player crosses this tile holding the wood panel item, once per save:
 * it stores the event flag, removes itself and the message, spawns the monster, shakes the screen,
 * drains WP and swaps two object groups. CustomStart restores the same object state from the
 * stored flag.
 */
using UnityEngine;

public class csEventController_3_16_MonsterTrigger : csTileEventBase 
{
	public csTileInfo mMonsterCreatePos;

	public GameObject[] mOffObjList;
	public GameObject[] mOnObjList;

	public csEventInfoMessage mMessageCom;

	public override void CustomStart()
	{
		base.CustomStart ();

		if(mInfoController.GetStringData(mEventKey) == "Y")
		{
			Destroy(this);
			mTileInfo.mHaveEvent = false;
			Destroy(this);
			Destroy(mMessageCom);
			foreach(GameObject gameObj in mOnObjList)
			{
				gameObj.SetActive(true);
			}
			foreach(GameObject gameObj in mOffObjList)
			{
				gameObj.SetActive (false);
			}
		}
		else
		{
			foreach(GameObject gameObj in mOnObjList)
			{
				gameObj.SetActive(false);
			}
			foreach(GameObject gameObj in mOffObjList)
			{
				gameObj.SetActive (true);
			}
		}
	}

	public override void PassTile()
	{
		base.PassTile ();
		// The flag check keeps the ambush from repeating if the component is still present.
		if(mInfoController.ItemCount("item_3_16_wood_panel") == "1" && mInfoController.GetStringData(mEventKey) != "Y")
		{
			mInfoController.SetStringData(mEventKey, "Y");
			Destroy(this);
			Destroy(mMessageCom);
			mTileInfo.mHaveEvent = false;
			mPlayController.MonsterAppear("monster_no_eye", mMonsterCreatePos, 10, 20, "down");
			mPlayController.ShakeScreen(true);
			mCharController.SetDamage_WP(10);
			mPlayController.AudioPlay("sound_3_36_door_open_smash");
			foreach(GameObject gameObj in mOnObjList)
			{
				gameObj.SetActive(true);
			}
			foreach(GameObject gameObj in mOffObjList)
			{
				gameObj.SetActive (false);
			}
		}
	}
}
