/*
 * Handles the dresser tile, which swaps item_1_37_Beaker for item_1_34_Beaker2, the item the
 * trashcan event accepts. The swap sets this event's key and the room 1_25 door flag to "Y" before
 * any popup opens. The popup then calls Listener with "MonsterAppear", which plays a crash, spawns
 * tv_girl_ghost at mMonsterCreateTile, shakes the screen and removes the component.
 */
using System.Collections.Generic;
using UnityEngine;

public class csEventController_1_34_Dresser : csTileEventBase
{

	#region 변수

	/// <summary>
	/// Spawn tile handed to MonsterAppear once the beaker has been swapped.
	/// </summary>
	public csTileInfo mMonsterCreateTile;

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

		// Checks the stored key directly instead of mIsEventOver, so after the swap the dresser is
		// removed on every later start.
		if( this.mInfoController.GetStringData( this.mEventKey ) == "Y" )
		{
			Object.Destroy( this );
			return;
		}
	}


	public override void Action()
	{
		base.Action();
		this.mPlayController.AudioPlay( "sound_3_87_Chest_of_drawers4" );
		this.mPlayController.ShowMessagePopup( LO.String( "text_1_34_1" ) );
	}


	public override void ItemUse( string _itemTag )
	{
		base.ItemUse( _itemTag );

		if( _itemTag == "item_1_37_Beaker" )
		{
			this.mInfoController.SetStringData( this.mEventKey, "Y" );
			this.mInfoController.SetStringData( "EVENT_Room_1_25_DoorEventOver", "Y" );
			this.mInfoController.SubItemCount( "item_1_37_Beaker" );
			this.mInfoController.AddItemCount( "item_1_34_Beaker2" );
			this.mPlayController.ShowMessagePopup( LO.String( "text_1_34_2" ), this, "MonsterAppear" );
		}
	}


	public override void Listener( string _tag = "", Dictionary< string, string > _info = null )
	{
		base.Listener( _tag, _info );

		if( _tag == "MonsterAppear" )
		{
			this.mPlayController.AudioPlay( "sound_3_07_door_crash" );
			this.mPlayController.MonsterAppear( "tv_girl_ghost", this.mMonsterCreateTile, 5f, 20f );
			this.mPlayController.ShakeScreen( false );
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
