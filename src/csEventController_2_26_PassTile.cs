/*
 * Keeps the handprint hidden until the tile is passed with mActivateKey set to "Y"; that first
 * pass records mEventKey, reveals it and plays a sound.
 */
using UnityEngine;

public class csEventController_2_26_PassTile : csTileEventBase
{
	public GameObject mHandprint = null;
	public string mActivateKey = string.Empty;

	public override void CustomStart()
	{
		base.CustomStart();

		// A finished event leaves mHandprint in whatever state the scene gave it.
		if (mIsEventOver == true)
		{
			Destroy(this);
		}
		else
		{
			mHandprint.SetActive(false);
		}
	}

	public override void PassTile()
	{
		base.PassTile();

		if(mInfoController.GetStringData(mActivateKey) == "Y" && mInfoController.GetStringData(mEventKey) != "Y")
		{
			mInfoController.SetStringData(mEventKey, "Y");
			mHandprint.SetActive(true);
			mPlayController.AudioPlay("sound_2_31_blood_hand");
		}
	}
}
