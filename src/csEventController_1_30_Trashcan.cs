/*
 * Handles the trashcan tile. Tapping it only plays a sound and shows a message. Using
 * item_1_34_Beaker2 on it marks this event's key "Y", consumes the beaker and opens a popup that
 * reports back to Listener with "MessageOver". Only then is the audio-visual room key granted, a
 * second message shown and the component removed.
 */
using System.Collections.Generic;
using UnityEngine;

public class csEventController_1_30_Trashcan : csTileEventBase
{

	#region 변수

	#endregion

	#region 프로퍼티

	#endregion

	#region 델리게이트 & 이벤트

	#endregion

	#region 유니티 지원

	#endregion

	#region 상속

	public override void CustomStart()
	{
		base.CustomStart();
		// When the base has already flagged this event as finished, the component removes itself.
		if( this.mIsEventOver )
		{
			Object.Destroy( this );
			return;
		}
	}


	public override void Action()
	{
		base.Action();
		this.mPlayController.AudioPlay( "sound_3_72_waste_basket3" );
		this.mPlayController.ShowMessagePopup( LO.String( "text_1_30_1" ) );
	}


	public override void ItemUse( string _itemTag )
	{
		base.ItemUse( _itemTag );

		if( _itemTag == "item_1_34_Beaker2" )
		{
			this.mPlayController.AudioPlay( "sound_1_45_drug_poison_drop" );
			this.mInfoController.SetStringData( this.mEventKey, "Y" );
			this.mInfoController.SubItemCount( _itemTag );
			// The key reward waits for this popup, because Listener acts only on the "MessageOver"
			// tag passed here.
			this.mPlayController.ShowMessagePopup( LO.String( "text_1_30_2" ), this, "MessageOver" );
		}
	}


	public override void Listener( string _tag = "", Dictionary< string, string > _info = null )
	{
		base.Listener( _tag, _info );

		if( _tag == "MessageOver" )
		{
			this.mInfoController.AddItemCount( "item_1_30_Audio_visual_room_key" );
			this.mPlayController.ShowMessagePopup( LO.String( "text_1_30_3" ) );
			Object.Destroy( this );
		}
	}

	#endregion

	#region 콜백

	#endregion

	#region 오버라이드

	#endregion

	#region 델리게이트 수신

	#endregion

	#region public 함수

	#endregion

	#region private 함수

	#endregion

	#region 코루틴

	#endregion
}
