/*
 * A projector object reacts to being used and to items placed on it, driven by stored string
 * flags. Its event key records whether it is open, and the lens item key records whether the lens
 * is installed. Using the lock key opens it once its popup closes and grants a winding item. With
 * the lens installed, using the film starts a chain of callbacks: fade out, then a center message,
 * then the ending.
 */
using UnityEngine;

public class csEventController_3_37_Projector : csTileEventBase {

	public override void Action ()
	{
		base.Action ();

		mPlayController.AudioPlay ("sound_3_91_film_click");
		
		//  끊어진 상태
		if (mInfoController.GetStringData(mEventKey) != "Y")
		{
			mPlayController.ShowMessagePopup(LO.String("text_3_37_1"));
		}
		else if (mInfoController.GetStringData ("item_2_12_projector_lens") == "Y")
		{
			mPlayController.ShowMessagePopup(LO.String("text_3_37_7"));
		}
		else // 렌즈 수리 진행
		{
			mPlayController.ShowMessagePopup(LO.String("text_3_37_5"));
		}
	}

	public override void ItemUse (string _itemTag)
	{
		base.ItemUse (_itemTag);
		
		if (_itemTag == "item_1_38_film_lock_key")
		{
			//  여는 소리 
			mPlayController.AudioPlay ("sound_0_11_key_open");  // sound
			mInfoController.SubItemCount (_itemTag, "1");
			// The event key is set to Y only after this popup closes, through EventMessageOver.
			mPlayController.ShowMessagePopup(LO.SysString("sys_event_open5"), this, "EventMessageOver");
		}
		else if (_itemTag == "item_2_12_projector_lens") // lens
		{
			// 렌즈 바꾸는 소리
			mPlayController.AudioPlay ("sound_3_92_Lens_put");  // sound
			mInfoController.SetStringData (_itemTag, "Y");
			mInfoController.SubItemCount (_itemTag, "1");
			mPlayController.ShowMessagePopup(LO.String("text_3_37_6"));
		}
		else if (_itemTag == "item_3_11_film" && mInfoController.GetStringData ("item_2_12_projector_lens") == "Y") // 필름
		{
			// 필름 넣는 소리
			mPlayController.AudioPlay ("sound_3_93_film_put");  // sound 
			mPlayController.AudioPlay ("sound_3_94_film_reel");

			// 풀쿠르 엔딩 처리
			mPlayController.HideKeyPad();
			// Listener receives EndingFadeOutOver after the 1 second fade, then EndingMessageOver
			// after the center message.
			mPlayController.ScreenFadeOut(1.0f, this, "EndingFadeOutOver");
			
		}
	}
	
	public override void Listener (string _tag = "", System.Collections.Generic.Dictionary<string, string> _info = null)
	{
		base.Listener (_tag, _info);

		if (_tag == "EventMessageOver")
		{
			mInfoController.SetStringData(mEventKey, "Y");
			mPlayController.ShowMessagePopup(LO.String("text_3_37_4"));
			
			// 열린 상황에서 뮤직박스 감는 손잡이 획득
			mInfoController.AddItemCount ("item_3_37_musicbox_winding", "1");
		}		
		else if (_tag == "EndingFadeOutOver")
		{
			mPlayController.ShowCenterMessageSingle(LO.String("text_3_37_8"), this, "EndingMessageOver");
		}
		else if (_tag == "EndingMessageOver")
		{
			// 엔딩 
			mPlayController.ShowEnding("Ending_Astronaut");
		}
	}
}
