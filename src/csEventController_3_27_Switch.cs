/*
 * Runs a switch tile event. SwitchOn marks the event over, stores "Y" under mEventKey, plays
 * sounds and a message, shows the on sprite, hides the barred window and opens the listed tiles.
 * CustomStart reapplies that on-state when mIsEventOver is true after base setup, and otherwise
 * shows the off sprite. Action clicks, and repeats a message once the event is over.
 */
using UnityEngine;

public class csEventController_3_27_Switch : csTileEventBase {
	
	public GameObject mSwitchOnSprite;
	public GameObject mSwitchOffSprite;
	public GameObject mSteelBarredWindow;
	
	public csTileInfo[] mEnableMoveControlTiles;
	
	public void SwitchOn(){
		mIsEventOver = true;
		mInfoController.SetStringData(mEventKey, "Y");
		
		mPlayController.AudioPlay("sound_3_66_Button_Push");
		mPlayController.ShowMessagePopup(LO.String("text_3_25_2"));
		mPlayController.AudioPlay("sound_3_62_metal_bar_down");
		mSwitchOnSprite.SetActive(true);
		mSwitchOffSprite.SetActive(false);
		mSteelBarredWindow.SetActive(false);
		// Clearing mHaveEvent and setting mEnableMove lets these tiles be walked on; CustomStart
		// repeats this loop.
		foreach(csTileInfo a in mEnableMoveControlTiles){
			a.mHaveEvent = false;
			a.mEnableMove = true;
		}
	}
	
	public override void CustomStart(){
		base.CustomStart();
		if(mIsEventOver){
			
			mSwitchOnSprite.SetActive(true);
			mSwitchOffSprite.SetActive(false);
			mSteelBarredWindow.SetActive(false);
			foreach(csTileInfo a in mEnableMoveControlTiles){
				a.mHaveEvent = false;
				a.mEnableMove = true;
			}
		}
		else{
			mSwitchOnSprite.SetActive(false);
			mSwitchOffSprite.SetActive(true);
		}
	}
	
	
	public override void Action ()
	{
		base.Action ();
		
		mPlayController.AudioPlay("sound_3_63_switch_click1");
		
		if(mIsEventOver){
			mPlayController.ShowMessagePopup(LO.String("text_3_23_5"));
		}
	}
}
