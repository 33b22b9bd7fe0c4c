/*
 * Handles a locked drawer tile. Tapping it plays a sound and shows the system closed message.
 * Using item_1_18_office_chest_key2 consumes that key, shows the opening text, grants
 * item_0_0_puzzle_pieces and removes the component, so the drawer cannot be opened twice.
 */
using UnityEngine;

public class csEventController_1_33_Drawer : csTileEventBase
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
		if( this.mIsEventOver )
		{
			Object.Destroy( this );
			return;
		}
	}


	public override void Action()
	{
		base.Action();
		this.mPlayController.AudioPlay( "sound_3_83_Chest_of_drawers3" );
		this.mPlayController.ShowMessagePopup( LO.SysString( "sys_event_close1" ) );
	}


	public override void ItemUse( string _itemTag )
	{
		base.ItemUse( _itemTag );

		if( _itemTag == "item_1_18_office_chest_key2" )
		{
			this.mInfoController.SubItemCount( _itemTag );
			this.mPlayController.ShowMessagePopup( LO.String( "text_1_33_1" ) );
			this.mInfoController.AddItemCount( "item_0_0_puzzle_pieces" );
			// Destroying this component removes only the event logic and leaves the tile object in
			// place.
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
