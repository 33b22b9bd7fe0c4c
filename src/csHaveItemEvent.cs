using UnityEngine;

/// <summary>
/// A tile that holds an item: A gives the item once, hides it, saves the event key and runs
/// EventClear.
/// </summary>
public class csHaveItemEvent : csTileEventBase {

	public GameObject mItemObject;
	public string mItemKey = string.Empty;

	public override void CustomStart()
	{
		// A taken item stays hidden when the room starts again.
		if(mIsEventOver && mItemObject != null) mItemObject.SetActive(false);
	}

	public override void Action()
	{
		base.Action();

		if(mIsEventOver) return;

		mInfoController.AddItemCount(mItemKey, "1");
		mInfoController.SetStringData(mEventKey, "Y");
		mIsEventOver = true;
		if(mItemObject != null) mItemObject.SetActive(false);
		EventClear();
	}
}
