/*
 * Runs a one-time trap on a tile that stays active only after mActivateKey has been set to "Y".
 * The first pass sets this event's key, hides the keypad, plays a slam and shakes the screen. One
 * second later it shows a character message, and when that message closes it calls Listener with
 * "EventMessageOver0" to show the follow-up text.
 */
using System.Collections.Generic;
using UnityEngine;

public class csEventController_3_39_PassTile : csTileEventBase
{

	#region 변수

	public string mActivateKey = string.Empty;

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
		if( this.mIsEventOver )
		{
			Object.Destroy( this );
			return;
		}

		// Any value other than "Y" removes the trap before it can fire.
		if( this.mInfoController.GetStringData( this.mActivateKey ) != "Y" )
		{
			Object.Destroy( this );
			return;
		}
	}


	public override void PassTile()
	{
		base.PassTile();

		// The component stays alive after the first pass so the delayed message can still run; the
		// next pass finds the key already "Y" and removes it.
		if( this.mInfoController.GetStringData( this.mEventKey ) == "Y" )
		{
			Object.Destroy( this );
			return;
		}

		this.mPlayController.HideKeyPad();
		this.mInfoController.SetStringData( this.mEventKey, "Y" );
		this.mPlayController.AudioPlay( "sound_3_77_slam" );
		this.mPlayController.ShakeScreen( false );
		// Invoke finds the method by its name string, so renaming LateMessage would silently stop
		// the message.
		this.Invoke( "LateMessage", 1f );
	}

	#endregion

	#region 콜백

	#endregion

	#region 오버라이드

	private void LateMessage()
	{
		this.mPlayController.ShowCharacterMessagePopup( LO.SysString( "sys_event_q1" ), "sys_name_1", this, "EventMessageOver0" );
	}


	public override void Listener( string _tag = "", Dictionary< string, string > _info = null )
	{
		base.Listener( _tag, _info );
		
		if( _tag == "EventMessageOver0" )
		{
			this.mPlayController.ShowMessagePopup( LO.String( "text_3_39_8" ) );
		}
	}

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
