using UnityEngine;
using System.Collections;

/// <summary>
/// Base of the room events on a tile. The character controller calls Action for A on the faced
/// tile, ItemUse for B, and PassTile when the player arrives on the tile.
/// </summary>
public class csTileEventBase : csEventReceiver {

	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	public csCharacterController mCharController;
	public csTileInfo mTileInfo;

	public string mEventKey = string.Empty;
	public bool mIsEventOver = false;

	void Awake()
	{
		GameObject t_PlayObject = GameObject.Find("PlayGameController");
		mPlayController = t_PlayObject.GetComponent<csPlayGameController>();
		mInfoController = t_PlayObject.GetComponent<csGameInfoController>();
		mCharController = t_PlayObject.GetComponent<csCharacterController>();
		mTileInfo = GetComponent<csTileInfo>();
	}

	void Start()
	{
		// A saved "Y" under the event key means the event was finished earlier.
		mIsEventOver = mInfoController.GetStringData(mEventKey) == "Y";
		CustomStart();
	}

	public virtual void CustomStart()
	{
	}

	public virtual void Action()
	{
	}

	public virtual void ItemUse(string _itemTag)
	{
	}

	public virtual void PassTile()
	{
	}

	public virtual void EventClear()
	{
	}

	/// <summary>
	/// Calls Listener with the tag after the given seconds.
	/// </summary>
	public void Wait(float _time, string _tag)
	{
		StartCoroutine(WaitLoop(_time, _tag));
	}

	IEnumerator WaitLoop(float _time, string _tag)
	{
		yield return new WaitForSeconds(_time);
		Listener(_tag);
	}
}
