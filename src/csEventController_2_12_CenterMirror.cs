/*
 * Breaking the center mirror shows its crack and shard, adds one to a saved broken-mirror count,
 * and gives a projector lens. The blue man event ends once that count reaches three.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEventController_2_12_CenterMirror : csEventController_2_12_Mirror {

	public override void Break ()
	{
		mCrack.SetActive (true);
		mPiece.SetActive (true);

		string countString = mInfoController.GetStringData("EVENT_Room_2_12_BrokenMirrorCount");
		if(countString == string.Empty){
			countString = "0";
		}
		
		mInfoController.SetStringData ("EVENT_Room_2_12_BrokenMirrorCount", (int.Parse(countString)+1).ToString());
		
		// countString still holds the count from before this break, so "2" means this is the third
		// mirror, and the small hammer is taken away.
		if(countString == "2"){
			mInfoController.SubItemCount("item_2_20_small_hammer", "1");
		}

		mPlayController.ShowMessagePopup (LO.String ("text_2_12_10"), this, "EventMessageOver");

		mInfoController.AddItemCount ("item_2_12_projector_lens", "1");
	}

	public override void Listener(string _tag = "",Dictionary<string, string> _info = null)
	{	
		base.Listener (_tag, _info);
		
		if(_tag == "EventMessageOver"){
			
			// The count that Break stored reaches "3" only after the third mirror breaks.
			if(mInfoController.GetStringData("EVENT_Room_2_12_BrokenMirrorCount") == "3"){
				mBlueManCom.BlueManEventOver();
			}
		}
	}


}
