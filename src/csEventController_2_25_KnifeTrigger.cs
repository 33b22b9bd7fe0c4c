/*
 * When passed after mEventActivateKey is "Y" and mEventKey isn't, plays a sound, records
 * mEventKey, activates every knife in mKnifes, then removes this component; an already finished
 * event removes it at start.
 */
using UnityEngine;

public class csEventController_2_25_KnifeTrigger : csTileEventBase
{
	public GameObject[] mKnifes = null;
	public string mEventActivateKey = string.Empty;

	public override void CustomStart()
	{
		base.CustomStart();

		if (mIsEventOver == true)
		{
			Destroy(this);
		}
	}

	public override void PassTile()
	{
		base.PassTile();

		if(mInfoController.GetStringData(mEventActivateKey) == "Y" && mInfoController.GetStringData(mEventKey) != "Y")
		{
			mPlayController.AudioPlay("sound_3_40_knife");
			mInfoController.SetStringData(mEventKey, "Y");
			foreach(GameObject obj in mKnifes)
				obj.SetActive(true);
			Destroy(this);
		}
	}
}
