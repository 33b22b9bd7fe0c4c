/*
 * Shows a message when the event clears, and removes itself at start once its event key holds "Y".
 */
using UnityEngine;
using UnityEngine.UI;

public class csEventController_1_21_Ventilator : csHaveItemEvent
{
	public csEventController_1_21_Ventilator()
	{

	}

	public override void CustomStart()
	{
		if( mInfoController.GetStringData(mEventKey) == "Y" )
		{
			Destroy( this );
		}
	}

	public override void EventClear()
	{
		mPlayController.ShowMessagePopup( LO.String("text_1_21_2") );
	}
}
