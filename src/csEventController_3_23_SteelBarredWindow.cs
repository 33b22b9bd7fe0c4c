/*
 * A steel-barred window switch: while off, its tiles block movement, carry an event, and the
 * closed frame shows; when it is switched on, at init or by trigger, the tiles open and the frame
 * hides.
 */
using UnityEngine;

public class csEventController_3_23_SteelBarredWindow : csSwitchObject 
{
	public csTileInfo[] mTiles;
	public GameObject mFrame_Close;

	public override void Init_SwitchOff ()
	{
		base.Init_SwitchOff ();
		foreach(csTileInfo tile in mTiles)
		{
			tile.mEnableMove = false;
			tile.mHaveEvent = true;
			mFrame_Close.SetActive(true);
		}
	}

	public override void Init_SwitchOn ()
	{
		base.Init_SwitchOn ();
		foreach(csTileInfo tile in mTiles)
		{
			tile.mEnableMove = true;
			tile.mHaveEvent = false;
			mFrame_Close.SetActive(false);
		}
	}



	public override void SwitchTrigger ()
	{
		base.SwitchTrigger ();
		foreach(csTileInfo tile in mTiles)
		{
			tile.mEnableMove = true;
			tile.mHaveEvent = false;
			mFrame_Close.SetActive(false);
		}
		// The bar sound plays only on a live trigger, not from Init_SwitchOn.
		mPlayObject.GetComponent<csPlayGameController>().AudioPlay("sound_3_62_metal_bar_down");
	}
}
