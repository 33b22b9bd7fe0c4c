/*
 * A mirror breaks once when the small hammer is used on it: its key is saved, its crack and piece
 * are shown, and a broken count for the room goes up. A mirror that is already broken is shown
 * broken at start without counting again.
 */
using UnityEngine;

/// <summary>
/// A mirror of room 2_12 that the small hammer breaks. The third broken mirror ends the blue man's
/// event.
/// </summary>
public class csEventController_2_12_Mirror : csTileEventBase {

	public GameObject mCrack;
	public GameObject mPiece;
	public csEventController_2_12_BlueMan mBlueManCom;

	public override void CustomStart()
	{
		if(mIsEventOver)
		{
			mCrack.SetActive(true);
			mPiece.SetActive(true);
		}
	}

	public override void ItemUse(string _itemTag)
	{
		base.ItemUse(_itemTag);

		if(_itemTag == "item_2_20_small_hammer" && mInfoController.GetStringData(mEventKey) != "Y")
		{
			mInfoController.SetStringData(mEventKey, "Y");
			mIsEventOver = true;
			Break();
		}
	}

	public virtual void Break()
	{
		mCrack.SetActive(true);
		mPiece.SetActive(true);

		// The count is text shared by all the room's mirrors and is empty at first, so "" becomes
		// "1". Only the break that makes it exactly "3" spends a hammer and ends the blue man's
		// event.
		string t_Count = mInfoController.GetStringData("EVENT_Room_2_12_BrokenMirrorCount");
		if(t_Count == string.Empty) t_Count = "0";
		t_Count = (int.Parse(t_Count) + 1).ToString();
		mInfoController.SetStringData("EVENT_Room_2_12_BrokenMirrorCount", t_Count);

		if(t_Count == "3")
		{
			mInfoController.SubItemCount("item_2_20_small_hammer", "1");
			mBlueManCom.BlueManEventOver();
		}
	}
}
