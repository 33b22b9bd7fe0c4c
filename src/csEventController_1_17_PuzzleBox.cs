/*
 * Blocks a tile with a puzzle box until the key item is used on it. Using the key swaps it for a
 * puzzle piece and marks the event as done.
 */
using UnityEngine;
using UnityEngine.UI;

public class csEventController_1_17_PuzzleBox : csTileEventBase
{
	public GameObject mPuzzleBoxObj;

	public csEventController_1_17_PuzzleBox()
	{

	}

	public override void CustomStart()
	{
		base.CustomStart();

		// When a finished event is loaded again, the box is hidden and the tile opened without
		// repeating the trade.
		if( mIsEventOver == true )
		{
			mPuzzleBoxObj.SetActive( false );
			mTileInfo.mEnableMove = true;
			Destroy( this );
		}
	}

	public override void Action()
	{
		base.Action();

		mPlayController.AudioPlay( "sound_1_28_puzzle_box" );
		mPlayController.ShowMessagePopup( LO.String("text_1_17_2") );
	}

	public override void ItemUse(string _itemTag)
	{
		base.ItemUse( _itemTag );

		if( _itemTag == "item_1_7_puzzle_box_key" )
		{
			mPlayController.ShowMessagePopup( LO.String("text_1_17_1") );
			mInfoController.SubItemCount( _itemTag, "1" );
			mInfoController.AddItemCount( "item_0_0_puzzle_pieces", "1" );
			mInfoController.SetStringData( mEventKey, "Y" );

			mPuzzleBoxObj.SetActive( false );
			mTileInfo.mEnableMove = true;
			Destroy( this );
		}
	}
}
