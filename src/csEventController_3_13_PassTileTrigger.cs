/*
 * Ends the game when the player crosses this tile holding the key: an animation plays at the tile,
 * then calls back into Listener, which opens the game-over panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEventController_3_13_PassTileTrigger : csTileEventBase 
{
	public csAnimationObject mAnimationObj;

	public override void CustomStart()
	{
		base.CustomStart ();
		if (mIsEventOver)
		{
			mTileInfo.mHaveEvent = false;
			Destroy (this);
		}
	}

	public override void PassTile()
	{
		base.PassTile ();
		if (mInfoController.ItemCount ("item_3_13_no15_key") == "1")
		{
			mPlayController.HideKeyPad ();
			mAnimationObj.transform.position = mTileInfo.transform.position;
			mAnimationObj.gameObject.SetActive (true);
			// The tag passed here is the one Listener checks, so the two must match for the panel
			// to appear.
			mAnimationObj.Start_Animation (1, false, false, this, "AnimationOver");
		}
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener (_tag, _info);
		if (_tag == "AnimationOver")
		{
			mPlayController.ShowGameOverPanel(0);
		}
	}
}
