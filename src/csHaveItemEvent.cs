using UnityEngine;

/// <summary>
/// A tile that holds an item: A gives the item once, saves the event key and runs EventClear.
/// </summary>
public class csHaveItemEvent : csTileEventBase {

	public GameObject mItemObject;
	public string mItemKey = string.Empty;

	public override void Action()
	{
		base.Action();

		if(mIsEventOver) return;

		mInfoController.AddItemCount(mItemKey, "1");
		mInfoController.SetStringData(mEventKey, "Y");
		mIsEventOver = true;
		EventClear();
	}
}
