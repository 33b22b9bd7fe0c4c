using UnityEngine;

public class csEventController_3_37_PassTileEventTrigger : csTileEventBase {
	public string mActivateKey = string.Empty;

	/// <summary>
	/// The component removes itself when the base reports the event already finished.
	/// </summary>
	public override void CustomStart ()
	{
		base.CustomStart ();
		
		if (mIsEventOver)
		{
			Destroy (this);
		}
	}
  
	public override void PassTile ()
	{
		base.PassTile ();
		
		// The trigger does nothing until the activation key is set to Y.
		if (mInfoController.GetStringData(mActivateKey) != "Y")
		{
			return;
		}
		
		if (mInfoController.GetStringData(mEventKey) == "Y")
		{
			Destroy (this);
			return;
		}
		
		// The event is marked done before the illustration plays, so later passes only remove the
		// component.
		mInfoController.SetStringData(mEventKey,"Y");
		
		mPlayController.HideKeyPad();
		
		// The fade controller calls Listener with IllustOver on this component when the
		// illustration ends.
		mPlayController.mFadeInOutController.IllustFadeScaleAnimation("Game_Illustration_5_7", this, "IllustOver");
		// 목소리
		mPlayController.AudioPlay ("sound_3_69_ghost_fdae_in_laugh");

	}
	
	public override void Listener (string _tag = "", System.Collections.Generic.Dictionary<string, string> _info = null)
	{
		base.Listener (_tag, _info);
		
		if(_tag == "IllustOver")
		{
			// Destroy is deferred until the end of the frame, so the keypad is still shown.
			Destroy (this);
			mPlayController.ShowKeyPad();
			
		}
		//"Game_Illustration_5_7" 연출용 소리 추가 
		else if (_tag == "SoundStart")
		{
			mPlayController.AudioPlay ("sound_3_70_ghost_zoom_in");
		}

	}
}
