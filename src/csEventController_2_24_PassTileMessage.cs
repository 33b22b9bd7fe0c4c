/// <summary>
/// On the first pass after the mActivateKey flag reads "Y", marks mEventKey done, plays a sound,
/// shows a popup and removes this component.
/// </summary>
public class csEventController_2_24_PassTileMessage : csTileEventBase
{
	public string mActivateKey = string.Empty;

	public override void CustomStart()
	{
		base.CustomStart();

		if (mIsEventOver == true)
		{
			// Cleared before destroying so the tile info no longer reports an event.
			mTileInfo.mHaveEvent = false;
			UnityEngine.Object.Destroy(this);
		}
	}

	public override void PassTile()
	{
		base.PassTile();

		if(mInfoController.GetStringData(mActivateKey) == "Y" && mInfoController.GetStringData(mEventKey) != "Y")
		{
			mInfoController.SetStringData(mEventKey, "Y");
			mPlayController.AudioPlay("sound_0_07_lock_door_open");
			mPlayController.ShowMessagePopup(LO.SysString("sys_event_open2"));
			mTileInfo.mHaveEvent = false;
			UnityEngine.Object.Destroy(this);
		}
	}
}
