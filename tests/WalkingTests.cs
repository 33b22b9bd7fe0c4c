/*
 * Exercises the player's pad movement, A-button searching and pickup, B-button item use, and
 * damage, inside a PlayScene built from a tile grid with event components placed on chosen tiles.
 * Tiles and events are set up before Activate. Pad and button calls then act, and the tests read
 * character state, the shown message, and the item and string data in Info, where item counts come
 * back as strings such as "1".
 */
using UnityEngine;
using Xunit;

public class WalkingTests
{
	[Fact]
	public void PadWalksTileByTileAndPassesOnlyEventTiles()
	{
		PlayScene t_Scene = new PlayScene();
		t_Scene.AddEvent<csEventController_3_14_HydrochloricAcid>(1, 0);
		t_Scene.AddEvent<csEventController_3_14_HydrochloricAcid>(2, 0);
		// Tile (2,0) keeps its acid component but loses mHaveEvent, so walking onto it must not
		// hurt, and (3,0) becomes a wall.
		t_Scene.Tile(2, 0).mHaveEvent = false;
		t_Scene.Tile(3, 0).mEnableMove = false;
		// mActivateKey points the white liquid at this string entry, which is set to Y before
		// Activate.
		t_Scene.Info.SetStringData("EVENT_Liquid_On", "Y");
		t_Scene.AddEvent<csWhiteLiquid>(2, 1, e => e.mActivateKey = "EVENT_Liquid_On");
		t_Scene.Activate();
		csCharacterController t_Character = t_Scene.Character;

		t_Scene.Walk("PadRight");
		Assert.Same(t_Scene.Tile(1, 0).gameObject, t_Character.mCurrentPlayerTile);
		Assert.Equal(new Vector3(1f, 0f, 0f), t_Scene.Player.transform.position);
		// HP reads 80 after the first acid tile, and the next step, onto the tile without
		// mHaveEvent, leaves it there.
		Assert.Equal(80f, t_Character.mHP);
		t_Scene.Walk("PadRight");
		Assert.Same(t_Scene.Tile(2, 0).gameObject, t_Character.mCurrentPlayerTile);
		Assert.Equal(80f, t_Character.mHP);

		// Neither this step up nor the later right step into the wall at (3,0) moves the player
		// off (2,0); each only changes the facing.
		t_Scene.Walk("PadUp");
		Assert.Equal("UP", t_Character.mDirection);
		t_Scene.Walk("PadRight");
		Assert.Equal("RIGHT", t_Character.mDirection);
		Assert.Same(t_Scene.Tile(2, 0).gameObject, t_Character.mCurrentPlayerTile);

		// Stepping down onto the live liquid at (2,1) leaves both HP and WP at 70.
		t_Scene.Walk("PadDown");
		Assert.Equal(70f, t_Character.mHP);
		Assert.Equal(70f, t_Character.mWP);
		t_Scene.Walk("PadDown");
		// Walking off the liquid and waiting two seconds checks that its damage does not repeat.
		t_Scene.Seconds(2f);
		Assert.Equal(70f, t_Character.mHP);
	}

	[Fact]
	public void ButtonASearchesTheFacedTile()
	{
		PlayScene t_Scene = new PlayScene();
		t_Scene.Tile(1, 0).mEnableMove = false;
		t_Scene.AddEvent<csEventController_1_17_PuzzleBox>(1, 0, e => e.mPuzzleBoxObj = t_Scene.Create("Box", e.gameObject));
		t_Scene.Activate();

		// Before the right press, A brings up no message. The right press into the blocked box
		// tile leaves the player in place, and A then shows the box's text.
		t_Scene.Pad.ButtonAction_A();
		Assert.Null(t_Scene.Message());
		t_Scene.Walk("PadRight");
		t_Scene.Pad.ButtonAction_A();
		Assert.Equal(LO.String("text_1_17_2"), t_Scene.Message().mMessageContainer[0]);
	}

	[Fact]
	public void ButtonAPicksUpATileItemOnce()
	{
		PlayScene t_Scene = new PlayScene(5, 5, 0, 1);
		t_Scene.Tile(0, 0).mEnableMove = false;
		csEventController_1_21_Ventilator t_Vent = t_Scene.AddEvent<csEventController_1_21_Ventilator>(0, 0, e => { e.mEventKey = "EVENT_Vent"; e.mItemKey = "item_1_21_shelves_key"; e.mItemObject = t_Scene.Create("Key"); });
		t_Scene.Activate();

		// PadUp faces the blocked vent tile at (0,0), where the key item waits.
		t_Scene.Walk("PadUp");
		Assert.True(t_Vent.mItemObject.activeSelf);
		t_Scene.Pad.ButtonAction_A();
		Assert.False(t_Vent.mItemObject.activeSelf);
		Assert.Equal("1", t_Scene.Info.ItemCount("item_1_21_shelves_key"));
		Assert.Equal("Y", t_Scene.Info.GetStringData("EVENT_Vent"));
		Assert.Equal(LO.String("text_1_21_2"), t_Scene.Message().mMessageContainer[0]);
		// TapAll runs before the second press, so the later Message() check sees only what that
		// press produced.
		t_Scene.TapAll();

		// A second A press adds no second key and shows no message.
		t_Scene.Pad.ButtonAction_A();
		Assert.Equal("1", t_Scene.Info.ItemCount("item_1_21_shelves_key"));
		Assert.Null(t_Scene.Message());
	}

	/// <summary>
	/// Opens the inventory, presses the item button at the given grid row, switches the popup to
	/// use mode, and runs one frame so the choice reaches the pad.
	/// </summary>
	static void ChooseItem(PlayScene _scene, int _row)
	{
		_scene.Pad.ButtonAction_Inventory();
		csPopupInventory t_Popup = GameObject.Find("PopupInventory").GetComponent<csPopupInventory>();
		t_Popup.mGridObject.transform.GetChild(_row).GetComponent<csInventoryButtonItem>().ButtonAction();
		t_Popup.SettingItemUseMode();
		_scene.Frames(1);
	}

	[Fact]
	public void ButtonBUsesTheChosenItemOnTheFacedTile()
	{
		PlayScene t_Scene = new PlayScene();
		t_Scene.Tile(1, 0).mEnableMove = false;
		csEventController_1_17_PuzzleBox t_Box = t_Scene.AddEvent<csEventController_1_17_PuzzleBox>(1, 0, e => { e.mEventKey = "EVENT_Box"; e.mPuzzleBoxObj = t_Scene.Create("Box", e.gameObject); });
		t_Scene.Activate();
		t_Scene.Info.AddItemCount("item_2_5_saw");
		t_Scene.Info.AddItemCount("item_1_7_puzzle_box_key");
		t_Scene.Walk("PadRight");

		// Row 0 holds the saw, which was added first. Using it on the box shows nothing and
		// consumes nothing, so both items remain.
		ChooseItem(t_Scene, 0);
		t_Scene.Pad.ButtonAction_B();
		Assert.Null(t_Scene.Message());
		Assert.Equal(2, t_Scene.Info.GetItemList().Count);

		ChooseItem(t_Scene, 1);
		Assert.Equal("item_1_7_puzzle_box_key", t_Scene.Pad.mSelectedItemSprite.spriteName);
		t_Scene.Pad.ButtonAction_B();
		// The matching key is consumed and puzzle pieces are granted. The event flag becomes Y,
		// the box hides, its tile becomes walkable and the pad's selection clears.
		Assert.Equal("0", t_Scene.Info.ItemCount("item_1_7_puzzle_box_key"));
		Assert.Equal("1", t_Scene.Info.ItemCount("item_0_0_puzzle_pieces"));
		Assert.Equal("Y", t_Scene.Info.GetStringData("EVENT_Box"));
		Assert.False(t_Box.mPuzzleBoxObj.activeSelf);
		Assert.True(t_Scene.Tile(1, 0).mEnableMove);
		Assert.Equal(string.Empty, t_Scene.Pad.mSelectedItemSprite.spriteName);
	}

	[Fact]
	public void DamageLowersHpAndWpAndHpAtZeroEndsTheGame()
	{
		PlayScene t_Scene = new PlayScene(5, 5, 0, 2);
		t_Scene.Activate();

		// Losing 30 and 40 leaves 70 and 60, so both values begin at 100 in this scene.
		t_Scene.Character.SetDamage_HP_WP(30f, 40f);
		Assert.Equal(70f, t_Scene.Character.mHP);
		Assert.Equal(60f, t_Scene.Character.mWP);

		// Once this knife is placed at (0,-4), a second later it is destroyed and HP has dropped
		// by 50, from 70 to 20.
		GameObject t_Knife = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("Room_2_25_knife");
		t_Knife.transform.position = new Vector3(0f, -4f, 0f);
		t_Scene.Seconds(1f);
		Assert.True(t_Knife == null);
		Assert.Equal(20f, t_Scene.Character.mHP);
		Assert.False(t_Scene.IsGameOver());

		// Taking 25 damage with 20 HP left stops HP at 0 rather than going negative, and zero HP
		// ends the game.
		t_Scene.Character.SetDamage_HP(25f);
		Assert.Equal(0f, t_Scene.Character.mHP);
		Assert.True(t_Scene.IsGameOver());
	}
}
