/*
 * Keeps the open closet hidden until its event is done. When the tile is passed with the therapy
 * key item flag set, it opens the closet, records the event, sets the monster-disappear flag to
 * "N", shakes the screen and spawns a monster on the given tile.
 */
using UnityEngine;

public class csEventController_3_1_MonsterTrigger : csTileEventBase
{
	public csTileInfo mCreateMonsterTile;
	public GameObject mOpenCloset;

	public override void CustomStart ()
	{
		base.CustomStart ();

		// 클리어 되었다면
		if( mIsEventOver )
		{
			mOpenCloset.SetActive( true );
			Destroy( this );
		}
		// 클리어 안되어 있다면
		else
		{
			mOpenCloset.SetActive( false );
		}
	}

	public override void EventClear ()
	{
		base.EventClear ();
	}
	public override void PassTile ()
	{
		base.PassTile ();

		// 2-12 보다 먼저 실행해 버렸을 때
		if( mInfoController.GetStringData( mEventKey ) == "Y" )
		{
			Destroy( this );
			return;
		} else
		{
			// Re-hidden on every pass while the event is unfinished, before the item check below.
			mOpenCloset.SetActive( false );
		}

		// 아이템을 사용했다면 옷장을 열어주고 몬스터 사라짐 체크 열어준다.
		if( mInfoController.GetStringData( "ITEM_item_3_1_3floor_therapy1_key" ) == "Y" )
		{
			mPlayController.AudioPlay( "sound_3_77_slam" );
			mOpenCloset.SetActive( true );

			mInfoController.SetStringData( mEventKey, "Y" );
			mInfoController.SetStringData( "EVENT_Room_3_1_MonsterDisappearEventOver", "N" );

			mPlayController.ShakeScreen();

			// 몬스터 출동
			mPlayController.MonsterAppear( "monster_no_eye", mCreateMonsterTile, 10, 30 );
		}
	}
}
