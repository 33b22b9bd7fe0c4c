/*
 * Keeps the red hand object inactive until this event is cleared, and then activates it.
 */
using UnityEngine;

public class csEventController_1_1_Ventilator : csHaveItemEvent
{
	public GameObject			mRedHand;

//==================================================================
// mono
//==================================================================

	public override void CustomStart()
	{
		// An event already cleared ("Y") removes only this component and leaves the hand's active
		// state unchanged.
		if( mInfoController.GetStringData( mEventKey ) == "Y" )
		{
			Destroy(this);
			return;
		}

		mRedHand.SetActive( false );
	}

	public override void EventClear()
	{
		mRedHand.SetActive( true );
	}

}
