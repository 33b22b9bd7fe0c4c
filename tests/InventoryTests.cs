/*
 * Tests the inventory popup opened from the pad, the item counts csGameInfoController keeps, how
 * popups are placed for the banner, and the console Program. The popup is found by its object
 * name, and its rows are read as children of its grid.
 */
using UnityEngine;
using Xunit;

public class InventoryTests
{
	static csPopupInventory OpenInventory(PlayScene _scene)
	{
		_scene.Pad.ButtonAction_Inventory();
		return GameObject.Find("PopupInventory").GetComponent<csPopupInventory>();
	}

	/// <summary>
	/// Rows are the grid's children in list order, so index 0 is the first listed item.
	/// </summary>
	static csInventoryButtonItem Row(csPopupInventory _popup, int _index)
	{
		return _popup.mGridObject.transform.GetChild(_index).GetComponent<csInventoryButtonItem>();
	}

	[Fact]
	public void InventoryListsHeldItemsAndChoosesOneForB()
	{
		PlayScene t_Scene = new PlayScene();
		t_Scene.Activate();
		// Three items are added, but the test expects only two rows: the saw with its text count
		// "2" shown as "(2)", and the cabinet key. The gold piece is not listed.
		t_Scene.Info.AddItemCount("item_2_5_saw", "2");
		t_Scene.Info.AddItemCount("item_gold_piece");
		t_Scene.Info.AddItemCount("item_1_21_shelves_key");

		csPopupInventory t_Popup = OpenInventory(t_Scene);
		t_Scene.Frames(1);
		Assert.Equal(2, t_Popup.mGridObject.transform.childCount);
		Assert.Equal("Saw", Row(t_Popup, 0).mItemNameLabel.text);
		Assert.Equal("(2)", Row(t_Popup, 0).mCountLabel.text);
		Assert.Equal("Cabinet Key", Row(t_Popup, 1).mItemNameLabel.text);
		// While the popup is open the game runs at 0.1 time scale. Choosing an item closes it
		// after a frame and restores 1.
		Assert.Equal(0.1f, Time.timeScale);
		Assert.Equal("No item selected.", t_Popup.mCurrentDescLabel.text);

		// Selecting a row moves the select line to it and fills the name and description from the
		// item table.
		Row(t_Popup, 1).ButtonAction();
		Assert.True(Row(t_Popup, 1).mSelectLine.activeSelf);
		Assert.False(Row(t_Popup, 0).mSelectLine.activeSelf);
		Assert.Equal("Cabinet Key", t_Popup.mCurrentNameLabel.text);
		Assert.Equal(csItemTableController.GetInstance().GetItemInfoKey("item_1_21_shelves_key").mItemDesc, t_Popup.mCurrentDescLabel.text);

		// Choosing stores the key under CURRENT_SELECTED_PLAYER_ITEM and shows it as the pad's
		// selected item sprite.
		t_Popup.SettingItemUseMode();
		t_Scene.Frames(1);
		Assert.Equal("item_1_21_shelves_key", t_Scene.Info.GetStringData("CURRENT_SELECTED_PLAYER_ITEM"));
		Assert.Null(GameObject.Find("PopupInventory"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("item_1_21_shelves_key", t_Scene.Pad.mSelectedItemSprite.spriteName);
	}

	[Fact]
	public void EmptyInventoryShowsNoItemAndChoosesNothing()
	{
		PlayScene t_Scene = new PlayScene();
		t_Scene.Activate();

		csPopupInventory t_Popup = OpenInventory(t_Scene);
		// With no items, the description is the text LO.SysString gives for sys_no_item, not the
		// key itself. The icon and name are hidden.
		Assert.Equal(LO.SysString("sys_no_item"), t_Popup.mCurrentDescLabel.text);
		Assert.NotEqual("sys_no_item", t_Popup.mCurrentDescLabel.text);
		Assert.False(t_Popup.mCurrentIconSprite.gameObject.activeSelf);
		Assert.False(t_Popup.mCurrentNameLabel.gameObject.activeSelf);

		// Choosing with nothing selected keeps the popup open and leaves the stored key empty.
		t_Popup.SettingItemUseMode();
		t_Scene.Frames(1);
		Assert.NotNull(GameObject.Find("PopupInventory"));
		Assert.Equal(string.Empty, t_Scene.Info.GetStringData("CURRENT_SELECTED_PLAYER_ITEM"));
	}

	[Fact]
	public void PopupMovesUpForTheBannerOnlyWhenAdsAreHidden()
	{
		PlayScene t_Scene = new PlayScene();
		t_Scene.Activate();
		// With a banner height of 100, a popup is raised by half of it (50) only while IsHideAdmob
		// is "Y".
		t_Scene.Popups.mBannerHeight = 100f;
		Recorder t_Recorder = t_Scene.Create("Listener").AddComponent<Recorder>();
		t_Scene.Activate();

		GameObject t_Shown = t_Scene.Popups.ShowPopup("PopupGameOver", t_Recorder, "Done");
		Assert.Equal(0f, t_Shown.transform.localPosition.y);

		PlayerPrefs.SetString("IsHideAdmob", "Y");
		GameObject t_Raised = t_Scene.Popups.ShowPopup("PopupGameOver", t_Recorder, "Done");
		Assert.Equal(50f, t_Raised.transform.localPosition.y);

		// The done button reports its tag with RESULT "Y" in Info.
		t_Raised.GetComponent<csPopup>().TestButtonActionDone();
		Assert.Equal(new[] { "Done" }, t_Recorder.Tags);
		Assert.Equal("Y", t_Recorder.Info["RESULT"]);

		// After one frame the closed popup compares equal to null, while the first popup still
		// exists.
		t_Raised.GetComponent<csPopup>().CloseObject();
		t_Scene.Frames(1);
		Assert.True(t_Raised == null);
		Assert.False(t_Shown == null);
	}

	[Fact]
	public void ItemCountsAreKeptAsTextAndSpentItemsLeaveTheList()
	{
		PlayScene t_Scene = new PlayScene();
		csGameInfoController t_Info = t_Scene.Info;

		// Counts are text. "2" plus a default add gives "3", and subtracting "2" leaves "1".
		t_Info.AddItemCount("item_2_5_saw", "2");
		t_Info.AddItemCount("item_2_5_saw");
		Assert.Equal("3", t_Info.ItemCount("item_2_5_saw"));
		t_Info.SubItemCount("item_2_5_saw", "2");
		Assert.Equal("1", t_Info.GetItemList()["item_2_5_saw"]);

		// Spending the last one removes the item from the list and makes ItemCount "0". ITEM_<key>
		// stays "Y", and unset data reads as empty.
		t_Info.SubItemCount("item_2_5_saw");
		Assert.Empty(t_Info.GetItemList());
		Assert.Equal("0", t_Info.ItemCount("item_2_5_saw"));
		Assert.Equal("Y", t_Info.GetStringData("ITEM_item_2_5_saw"));
		Assert.Equal(string.Empty, t_Info.GetStringData("never_set"));
	}

	[Fact]
	public void ExampleClosesTheListedInventoryOrAnUnknownRowSoALaterRowIsChosenFromTheNewList()
	{
		System.IO.TextWriter t_Console = System.Console.Out;
		System.IO.StringWriter t_Written = new System.IO.StringWriter();
		// The commands are read line by line from the replaced console input, and the output is
		// captured in t_Written.
		System.Console.SetIn(new System.IO.StringReader("inventory\ninventory 9\nup\na\ninventory 1\n"));
		System.Console.SetOut(t_Written);
		try { Program.Main(); }
		finally { System.Console.SetOut(t_Console); }
		// Only the unknown row 9 is refused.
		Assert.Equal(2, t_Written.ToString().Split("Unknown command.").Length);
		Assert.Contains("B: Puzzle Box Key", t_Written.ToString());
	}
}
