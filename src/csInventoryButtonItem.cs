/*
 * One row of the inventory list, which shows an item and reports clicks to its owner. ButtonAction
 * sends "InventoyButtonClick" with mCurrentIndex under "INDEX". ItemIsSelected shows either the
 * selection line or the default line, never both.
 */
using UnityEngine;
using System.Collections.Generic;

public class csInventoryButtonItem : MonoBehaviour {
	
	public UILabel mItemNameLabel;
	public UISprite mItemIcon;
	public csEventReceiver mControllerListener;
	
	public PlayerItemInfo mItemInfo;
			
	public GameObject mSelectLine;
	public GameObject mDefaultLine;
	
	public UILabel mCountLabel;
	
	/// <summary>
	/// Held as a string because it goes into the click info unchanged; the receiver parses it back
	/// to a number.
	/// </summary>
	public string mCurrentIndex = "0";
	// Use this for initialization
	void Start () {
		mSelectLine.SetActive(false);
		mDefaultLine.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ButtonAction()
	{
		if(mControllerListener != null)
		{
			Dictionary<string, string> t_Info = new Dictionary<string, string>();
			t_Info.Add("INDEX", mCurrentIndex);
			mControllerListener.Listener("InventoyButtonClick", t_Info);
		}
	}
	
	public void ItemIsSelected(bool _isSelected)
	{
		if(_isSelected)
		{
			mSelectLine.SetActive(true);
			mDefaultLine.SetActive(false);
		}
		else
		{
			mSelectLine.SetActive(false);
			mDefaultLine.SetActive(true);
		}
	}
}
