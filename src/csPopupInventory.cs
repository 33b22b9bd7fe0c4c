/*
 * Lists the player's items as a grid of selectable rows and lets one be chosen for use. On Awake
 * it finds the play and info controllers, shows the no-item description, builds the rows from
 * mInfoController's item list, and slows the game to a tenth of normal speed. OnDisable restores
 * normal speed. Each row reports clicks through Listener, which marks that row alone as selected
 * and shows its details. SettingItemUseMode closes the popup, stores the selected item's key and
 * refreshes the pad's B button.
 */
using UnityEngine;
using System.Collections.Generic;

public class csPopupInventory : csPopup {
	
	public UISprite mCurrentIconSprite;
	public UILabel mCurrentNameLabel;
	public UILabel mCurrentDescLabel;
	public UILabel mButtonDescLabel;
	
	public GameObject mGridObject;
	
	private List<GameObject> mItemContainer = new List<GameObject>();
	
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	
	public csInventoryButtonItem mCurrentSelectedItem;
	public int mCurrentSelectIndex = -1;
	void Awake() 
	{
		
		mPlayObject = GameObject.Find("PlayGameController");
		
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
		SettingDescInfo();
		InventoryItemInit();
		// Time.deltaTime is scaled too, so anything counting with it, such as a countdown, runs
		// ten times slower while the inventory is open.
		Time.timeScale = 0.1f;
	}

	void TimeScale()
	{
		Time.timeScale = 0.1f;

	}
	
	/// <summary>
	/// Runs when the popup is deactivated or destroyed, undoing the slowdown from Awake.
	/// </summary>
	void OnDisable()
	{
		Time.timeScale = 1.0f;
		
	}
	
	
	
	public void ButtonActionClose()
	{
		
		
		
		CloseObject();
	}
	
	public void PopupReloaTNKPoint()
	{
		

		
	}

	override public void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if(_tag == "InventoyButtonClick")
		{
			string t_SelectedIndex = _info["INDEX"];
			AudioController.Play("sound_0_09_ui_click");
			// The index is the row's position in mItemContainer, as assigned in InventoryItemInit.
			mCurrentSelectIndex = int.Parse(t_SelectedIndex);
			
			foreach(GameObject t_GameObject in mItemContainer)
			{
				csInventoryButtonItem t_ItemScript = t_GameObject.GetComponent<csInventoryButtonItem>();
				t_ItemScript.ItemIsSelected(false);
			}
			
			GameObject t_Object = mItemContainer[int.Parse(t_SelectedIndex)];
			csInventoryButtonItem t_ButtonItem = t_Object.GetComponent<csInventoryButtonItem>();
			t_ButtonItem.ItemIsSelected(true);
			SettingDescInfo(t_ButtonItem);
		}
		else if(_tag == "ShowAnimationDone")
		{
		}
		
		
	}
	
	public void SettingDescInfo(csInventoryButtonItem _selectItem = null)
	{
		if(_selectItem == null)
		{
			mCurrentIconSprite.spriteName = string.Empty;
			mCurrentIconSprite.gameObject.SetActive(false);
			mCurrentNameLabel.gameObject.SetActive(false);
			mCurrentDescLabel.text = LO.SysString("sys_no_item");			
		}
		else
		{			
			mCurrentIconSprite.gameObject.SetActive(true);
			mCurrentNameLabel.gameObject.SetActive(true);
			mCurrentIconSprite.spriteName = _selectItem.mItemInfo.mItemKey;
			mCurrentNameLabel.text = _selectItem.mItemInfo.mItemName;
			mCurrentDescLabel.text = _selectItem.mItemInfo.mItemDesc;
		}
	}
	
	public void InventoryItemInit()
	{
		ClearItemList();
		mItemContainer.Clear();
		
		Vector2 t_WillInit = new Vector2(1.0f, 1.0f);
		
		Dictionary<string, string> t_ItemList = mInfoController.GetItemList();
		
		int t_Index = 0;
		foreach(string t_Key in t_ItemList.Keys)
		{
			
			// These 18 keys never get a row, and they do not use up an index.
			if(t_Key == "item_gold_piece" ||
				t_Key == "item_gold_tool" ||
				t_Key == "item_gold_paper" ||
				t_Key == "item_wood_piece" ||
				t_Key == "item_wood_tool" ||
				t_Key == "item_wood_circle" ||
				t_Key == "item_silver_piece" ||
				t_Key == "item_silver_tool" ||
				t_Key == "item_silver_circle" ||
				t_Key == "item_bronze_piece" ||
				t_Key == "item_bronze_tool" ||
				t_Key == "item_bronze_circle" ||
				t_Key == "item_fullmetal_piece" ||
				t_Key == "item_fullmetal_tool" ||
				t_Key == "item_fullmetal_circle" ||
				t_Key == "item_powercloth_piece" ||
				t_Key == "item_powercloth_tool" ||
				t_Key == "item_powercloth_circle") continue;
			
			GameObject t_Object = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("InventoryButtonItem", string.Empty);
			t_Object.transform.parent = mGridObject.transform;
			t_Object.transform.localScale = t_WillInit;
			
			mItemContainer.Add(t_Object);
			
			csInventoryButtonItem t_ButtonItem = t_Object.GetComponent<csInventoryButtonItem>();
			
			t_ButtonItem.mControllerListener = this;
			// t_Index counts only the rows actually created, so it matches the row's position in
			// mItemContainer. Example: keys A, item_gold_piece and B give A index 0 and B index 1,
			// and mItemContainer[1] is B.
			t_ButtonItem.mCurrentIndex = t_Index.ToString();
			
			t_ButtonItem.ItemIsSelected(false);
			
			PlayerItemInfo t_ItemInfo = csItemTableController.GetInstance().GetItemInfoKey(t_Key);
			
			Debug.Log("Key : " + t_Key);
			t_ButtonItem.mItemNameLabel.text = t_ItemInfo.mItemName;
			t_ButtonItem.mItemInfo = t_ItemInfo;
			t_ButtonItem.mItemIcon.spriteName = t_ItemInfo.mItemKey;
			// Shows the count stored for the key in brackets, such as "(3)".
			t_ButtonItem.mCountLabel.text = "(" + t_ItemList[t_Key] + ")";
			
			t_Index ++;
		}
	
		
		UIGrid t_ListGrid = mGridObject.GetComponent<UIGrid>();
		t_ListGrid.Reposition();
		t_ListGrid.enabled = true;
		
	}
	
	public void ClearItemList()
	{
		while(mItemContainer.Count != 0)
		{
			GameObject t_Object = mItemContainer[0];
			mItemContainer.Remove(t_Object);
			Destroy(t_Object);
		}
		UIGrid t_ListGrid = mGridObject.GetComponent<UIGrid>();
		// Destroy only takes effect at the end of the frame, so detaching takes the old rows out
		// of the grid right away, before new rows are added and laid out.
		t_ListGrid.transform.DetachChildren();
		t_ListGrid.enabled = true;
		
	}
	
	public void SettingItemUseMode()
	{
		
		// -1 means no row has been clicked yet.
		if(mCurrentSelectIndex == -1) return;
		
		GameObject t_Object = mItemContainer[mCurrentSelectIndex];
		
		// A destroyed row object tests false here, so it is skipped too.
		if(!t_Object) return;
		
		CloseObject();
		csInventoryButtonItem t_SelectedButtonItem = t_Object.GetComponent<csInventoryButtonItem>();
		
		PlayerItemInfo t_SelectedItemInfo = t_SelectedButtonItem.mItemInfo;
				
		mInfoController.SetStringData("CURRENT_SELECTED_PLAYER_ITEM", t_SelectedItemInfo.mItemKey);
		mPlayController.mGamePadController.Refresh_Button_B();
	}
}
