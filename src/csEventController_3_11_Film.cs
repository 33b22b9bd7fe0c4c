/*
 * Acting plays a sound and shows a popup that depends on whether the event is done. Using the film
 * case key consumes one, completes the event, and grants a film and a puzzle piece.
 */
using UnityEngine;

public class csEventController_3_11_Film : csTileEventBase
{
	public override void Action ()
	{
		base.Action ();

		mPlayController.AudioPlay( "sound_3_31_film" );

		if( mIsEventOver == true )
		{
			mPlayController.ShowMessagePopup( LO.String("text_3_11_3") );
		}
		else
		{
			mPlayController.ShowMessagePopup( LO.String("text_3_11_2") );
		}
	}

	public override void ItemUse (string _itemTag)
	{
		base.ItemUse (_itemTag);

		if( mIsEventOver == true )
			return;

		if( _itemTag == "item_1_1_film_case_key" )
		{
			mInfoController.SubItemCount( _itemTag, "1" );

			mInfoController.SetStringData( mEventKey, "Y" );
			// Also set locally so later actions and item uses see the event as done at once.
			mIsEventOver = true;

			mInfoController.AddItemCount( "item_3_11_film", "1" );
			mInfoController.AddItemCount( "item_0_0_puzzle_pieces", "1" );

			mPlayController.ShowMessagePopup( LO.String("text_3_11_1") );
		}
	}
}
