/*
 * Builds a small room through PlayScene and plays it from console lines. Main places four tile
 * events and activates the scene. Each nonblank line then goes to Run, and Show prints the
 * player's tile, facing, open message, items, B choice, HP and WP after every line, even an
 * unknown one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts a small room in the engine stand-in and plays it from typed commands.
/// </summary>
public static class Program
{
	static readonly Dictionary<string, string> sPadButtons = new Dictionary<string, string>
	{
		{ "up", "PadUp" }, { "down", "PadDown" }, { "left", "PadLeft" }, { "right", "PadRight" },
	};

	public static void Main()
	{
		// Shelf with a key above the start, the puzzle box two tiles right, a toolbox two tiles
		// left, a hole below.
		PlayScene t_Scene = new PlayScene(5, 4, 2, 2);
		// The shelf, puzzle box and toolbox tiles are unwalkable, so the player stops beside them,
		// faces them and reaches their events with A or B, which act on the faced tile.
		t_Scene.Tile(2, 1).mEnableMove = false;
		t_Scene.AddEvent<csHaveItemEvent>(2, 1, e => { e.mEventKey = "EVENT_Example_Shelf"; e.mItemKey = "item_1_7_puzzle_box_key"; });
		t_Scene.Tile(4, 2).mEnableMove = false;
		t_Scene.AddEvent<csEventController_1_17_PuzzleBox>(4, 2, e => { e.mEventKey = "EVENT_Example_PuzzleBox"; e.mPuzzleBoxObj = t_Scene.Create("PuzzleBox", e.gameObject); });
		t_Scene.Tile(0, 2).mEnableMove = false;
		t_Scene.AddEvent<csEventController_2_15_Toolbox>(0, 2, e => e.mEventKey = "EVENT_Example_Toolbox");
		// The hole tile stays walkable, so stepping onto it runs its PassTile on arrival.
		t_Scene.AddEvent<csEventController_1_20_Hole>(2, 3);
		// Show reads mCurrentPlayerTile, which the character controller's Start sets, so
		// Activate's frame must run before the first Show.
		t_Scene.Activate();

		Console.WriteLine("Commands: up, down, left, right, a, b, inventory [row], tap, wait, quit");
		Show(t_Scene);
		string t_Line;
		while((t_Line = Console.ReadLine()) != null && t_Line.Trim().ToLowerInvariant() != "quit")
		{
			string[] t_Words = t_Line.Trim().ToLowerInvariant().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Runs of spaces give no empty words, and a blank line is skipped without echo or
			// Show.
			if(t_Words.Length == 0) continue;
			Console.WriteLine("> " + t_Line.Trim());
			if(!Run(t_Scene, t_Words)) Console.WriteLine("  Unknown command.");
			Show(t_Scene);
		}
	}

	static bool Run(PlayScene _scene, string[] _words)
	{
		string t_Command = _words[0];
		// Only a word outside this chain returns false. A tap with no open popup falls through and
		// passes the last test, so it is accepted and only runs the frame below. Inventory returns
		// its own result and skips that frame.
		if(sPadButtons.ContainsKey(t_Command)) _scene.Walk(sPadButtons[t_Command]);
		else if(t_Command == "a") _scene.Pad.ButtonAction_A();
		else if(t_Command == "b") _scene.Pad.ButtonAction_B();
		else if(t_Command == "tap" && _scene.Message() != null) _scene.Tap();
		else if(t_Command == "wait") _scene.Seconds(1f);
		else if(t_Command == "inventory") return Inventory(_scene, _words);
		else if(t_Command != "tap") return false;
		_scene.Frames(1);
		return true;
	}

	// Opens the inventory, lists its rows and closes it; with a row number, taps that row and
	// chooses its item for B, or closes it again when there is no such row.
	static bool Inventory(PlayScene _scene, string[] _words)
	{
		if(GameObject.Find("PopupInventory") == null) _scene.Pad.ButtonAction_Inventory();
		_scene.Frames(1);
		csPopupInventory t_Popup = GameObject.Find("PopupInventory").GetComponent<csPopupInventory>();
		Transform t_Grid = t_Popup.mGridObject.transform;
		// The rows are the grid's children in order, and the typed row number counts from 1.
		csInventoryButtonItem[] t_Rows = new csInventoryButtonItem[t_Grid.childCount];
		for(int i = 0; i < t_Rows.Length; i++) t_Rows[i] = t_Grid.GetChild(i).GetComponent<csInventoryButtonItem>();
		int t_Row;
		if(_words.Length > 1 && int.TryParse(_words[1], out t_Row) && t_Row >= 1 && t_Row <= t_Rows.Length)
		{
			t_Rows[t_Row - 1].ButtonAction();
			t_Popup.SettingItemUseMode();
			_scene.Frames(1);
			return true;
		}
		if(_words.Length < 2)
		{
			for(int i = 0; i < t_Rows.Length; i++) Console.WriteLine("  " + (i + 1) + ". " + t_Rows[i].mItemNameLabel.text + " " + t_Rows[i].mCountLabel.text);
			Console.WriteLine("  " + t_Popup.mCurrentDescLabel.text);
		}
		t_Popup.ButtonActionClose();
		_scene.Frames(1);
		// A bare inventory lists its rows and returns true. A second word that is not a row in
		// range, such as 9 with three rows, only closes the popup and returns false, so Unknown
		// command is printed.
		return _words.Length < 2;
	}

	static void Show(PlayScene _scene)
	{
		csTileInfo t_Tile = _scene.Character.mCurrentPlayerTile.GetComponent<csTileInfo>();
		Console.WriteLine("  On tile (" + t_Tile.mTileIndexX + ", " + t_Tile.mTileIndexY + "), facing " + _scene.Character.mDirection);
		csCenterMessageController t_Message = _scene.Message();
		if(t_Message != null)
		{
			// A label shorter than the first queued message means it is still typing: 7 shown
			// characters of 20 adds (typing).
			string t_Text = t_Message.mMessageContainer[0];
			Console.WriteLine("  Message: " + t_Text + (t_Message.mMessageLabel.text.Length < t_Text.Length ? " (typing)" : string.Empty));
		}

		List<string> t_Items = new List<string>();
		foreach(KeyValuePair<string, string> t_Item in _scene.Info.GetItemList())
		{
			t_Items.Add(csItemTableController.GetInstance().GetItemInfoKey(t_Item.Key).mItemName + " (" + t_Item.Value + ")");
		}
		Console.WriteLine("  Items: " + (t_Items.Count == 0 ? "none" : string.Join(", ", t_Items)));
		// The B sprite's name is the chosen item's key, and it is empty when none is held.
		string t_Selected = _scene.Pad.mSelectedItemSprite.spriteName;
		if(t_Selected != string.Empty) Console.WriteLine("  B: " + csItemTableController.GetInstance().GetItemInfoKey(t_Selected).mItemName);
		Console.WriteLine("  HP " + _scene.Character.mHP + "  WP " + _scene.Character.mWP);
		if(_scene.IsGameOver()) Console.WriteLine("  GAME OVER");
	}
}
