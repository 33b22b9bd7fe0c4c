/*
 * When the floor-3 fire flag is "N", removes any fire from this tile and blocks movement on it;
 * otherwise hides the corpse and drops this component.
 */
using UnityEngine;
using P31RestKit;

public class csEventController_3_24_BurnedCorpse : csHaveItemEvent
{
	public GameObject mBurnedCorpse = null;

	public override void CustomStart()
	{
		if (mInfoController.GetStringData("EVENT_Floor_3_Fire") == "N")
		{
			csFireTile mFireTile = GetComponent<csFireTile>();
			if (mFireTile)
			{
				Destroy(mFireTile);
			}
			mTileInfo.mEnableMove = false;
			// A finished event removes the component; otherwise the tile stays marked as holding
			// an event.
			if (mInfoController.GetStringData(mEventKey) == "Y")
			{
				Destroy(this);
			}
			else
			{
				mTileInfo.mHaveEvent = true;
			}
		}
		else
		{
			mBurnedCorpse.SetActive(false);
			Destroy(this);
		}
	}
} // class csEventController_3_24_BurnedCorpse
