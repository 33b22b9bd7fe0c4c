/*
 * Drives room event controllers the way a player would, on a small PlayScene grid, and checks what
 * each one leaves behind: messages, item counts, saved flags, live monsters, HP and WP, pad
 * visibility and game over. Every section builds a fresh scene in S through Face, Pass or a direct
 * constructor. It places events on tiles with a setup callback, then calls Begin, which writes
 * saved string pairs and activates the scene. The order matters because events must exist before
 * saved data and activation reach them. After that the section presses A or B, walks, advances
 * frames or seconds, or toggles objects, and asserts results in order with chained Read calls.
 */
using System;
using UnityEngine;
using Xunit;

// Each room event is driven as a player would: A, B with a chosen item, walking, or its object
// enabled or disabled. The player starts on (0, 0) facing down, at tile (0, 1).
public class RoomEventTests
{
	/// <summary>
	/// The scene every helper acts on; assigning a new one leaves the previous scene unused by
	/// later calls.
	/// </summary>
	PlayScene S;

	// A fresh scene with the event on the faced tile, blocked; the pairs are saved data.
	T Face<T>(Action<T> _setup = null, params string[] _data) where T : csTileEventBase
	{
		// A new scene per call, so each section starts from its own Info and tiles rather than the
		// previous section's.
		S = new PlayScene();
		// The faced tile is made unwalkable here, unlike Pass, which leaves its tile open so the
		// player can step onto it.
		S.Tile(0, 1).mEnableMove = false;
		// Added before Begin so the saved pairs and activation already find the event in place.
		T t_Event = Add<T>(0, 1, _setup);
		Begin(_data);
		// Returned so callers can assert on the event's own fields after activation.
		return t_Event;
	}

	T Add<T>(int _x, int _y, Action<T> _setup = null) where T : csTileEventBase
	{
		// The key is built from the coordinates before _setup runs, so setup can copy it to
		// companion objects; for example (0, 1) gives "EVENT_0_1", which tests seed as "Y" to
		// start an event already finished.
		return S.AddEvent<T>(_x, _y, e => { e.mEventKey = "EVENT_" + _x + "_" + _y; _setup?.Invoke(e); });
	}

	void Begin(params string[] _data)
	{
		// _data is read as key, value pairs, so it must have an even length; an empty array writes
		// nothing and only activates.
		for(int i = 0; i < _data.Length; i += 2) S.Info.SetStringData(_data[i], _data[i + 1]);
		// Activation comes last so events start with the seeded saved data visible.
		S.Activate();
	}

	GameObject Obj(string _name) { return S.Create(_name); }
	static string T(string _key) { return LO.String(_key); }
	/// <summary>
	/// Counts come back as strings, so tests compare with "0" or "1" rather than numbers.
	/// </summary>
	string Count(string _item) { return S.Info.ItemCount(_item); }
	/// <summary>
	/// Null when no message is open; otherwise the first text of the current message, without
	/// closing it.
	/// </summary>
	string Msg() { return S.Message() == null ? null : S.Message().mMessageContainer[0]; }
	/// <summary>
	/// Counts monster navigation components in the loaded scene; used as the sign that a monster
	/// was spawned.
	/// </summary>
	int Monsters() { return UnityEngine.Object.FindObjectsOfType<csMonsterNav>().Length; }

	void A() { S.Pad.ButtonAction_A(); }

	// B with the item chosen, given first when not held.
	void Use(string _item)
	{
		// A missing item is added once so B has something to use; sections then check the count to
		// see whether the event used it up.
		if(Count(_item) == "0") S.Info.AddItemCount(_item);
		// The chosen item is passed through saved string data, which the B button reads.
		S.Info.SetStringData("CURRENT_SELECTED_PLAYER_ITEM", _item);
		S.Pad.ButtonAction_B();
	}

	// The newest message, tapped until it closes.
	string Read()
	{
		// The controller is kept so the loop can tell when a different message, or none, has
		// replaced it.
		csCenterMessageController t_Message = S.Message();
		Assert.NotNull(t_Message);
		// The text is taken before tapping, since the controller may be gone once it closes.
		string t_Text = t_Message.mMessageContainer[0];
		while(ReferenceEquals(S.Message(), t_Message)) S.Tap();
		// Stops as soon as S.Message() is another controller or null, so the next Read sees the
		// following message in the chain.
		return t_Text;
	}

	/// <summary>
	/// Each block uses Face to start a new scene, so item counts and flags from earlier blocks do
	/// not leak in, apart from PlayerPrefs values.
	/// </summary>
	[Fact]
	public void LockedThingsOpenWithTheirItemOnce()
	{
		// Trash can: A before the item gives the first text; the beaker then yields two texts and
		// the key.
		Face<csEventController_1_30_Trashcan>();
		A();
		Assert.Equal(T("text_1_30_1"), Read());
		Use("item_1_34_Beaker2");
		Assert.Equal(T("text_1_30_2"), Read());
		Assert.Equal(T("text_1_30_3"), Read());
		Assert.Equal("1", Count("item_1_30_Audio_visual_room_key"));
		// A second use of the same item opens no message, so the event only works once.
		Use("item_1_34_Beaker2");
		Assert.Null(Msg());

		// Drawer: while locked, A shows the shared system closed text instead of an event text.
		Face<csEventController_1_33_Drawer>();
		A();
		Assert.Equal(LO.SysString("sys_event_close1"), Read());
		Use("item_1_18_office_chest_key2");
		Assert.Equal(T("text_1_33_1"), Read());
		Assert.Equal("1", Count("item_0_0_puzzle_pieces"));

		// Dresser: the monster spawn tile is (4, 4), so a spawn shows up in Monsters().
		Face<csEventController_1_34_Dresser>(e => e.mMonsterCreateTile = S.Tile(4, 4));
		Use("item_1_37_Beaker");
		Assert.Equal("1", Count("item_1_34_Beaker2"));
		Assert.Equal("Y", S.Info.GetStringData("EVENT_Room_1_25_DoorEventOver"));
		// The monster is counted as zero until the message is read, so the spawn waits on the
		// message closing.
		Assert.Equal(0, Monsters());
		Assert.Equal(T("text_1_34_2"), Read());
		Assert.Equal(1, Monsters());

		Face<csEventController_1_38_LockedCabinet>();
		A();
		Assert.Equal(LO.SysString("sys_event_close1"), Read());
		Use("item_1_21_shelves_key");
		Assert.Equal(T("text_1_38_11"), Read());
		Assert.Equal("1", Count("item_1_38_emergency_room_key"));

		// The statue's door is a separate event at (1, 0), given to it during setup so using the
		// item can change the door's state.
		csEventController_1_40_Statue t_Statue = Face<csEventController_1_40_Statue>(e => { e.mStatue = Obj("Statue"); e.mEventDoor = Add<csEventController_3_38_Door>(1, 0); });
		// The statue starts hidden and is shown only once the item is used.
		Assert.False(t_Statue.mStatue.activeSelf);
		Use("item_0_5_maria");
		Assert.Equal(LO.SysString("sys_event_open5"), Read());
		Assert.True(t_Statue.mStatue.activeSelf);
		Assert.Equal("LOCK", t_Statue.mEventDoor.mEventState);
		A();
		Assert.Equal(T("text_1_40_8"), Read());

		// Chest: the first key use with the camera zoom preference not set to "Y" gives a
		// different text and no charcoal.
		csEventController_2_2_TreasureChest t_Chest = Face<csEventController_2_2_TreasureChest>(e => { e.mOpenObj = Obj("Open"); e.mCloseObj = Obj("Closed"); });
		Use("item_3_17_box_key1");
		Assert.Equal(T("text_2_2_4"), Read());
		// Setting the preference to "Y" lets the same key open the chest on the next use.
		PlayerPrefs.SetString("App_sys_camera_zoom", "Y");
		Use("item_3_17_box_key1");
		Assert.Equal(T("text_2_2_5"), Read());
		Assert.Equal("1", Count("item_2_2_charcoal"));
		// Opening swaps the open and closed objects; A afterwards gives the already-open text.
		Assert.True(t_Chest.mOpenObj.activeSelf && !t_Chest.mCloseObj.activeSelf);
		A();
		Assert.Equal(T("text_2_2_2"), Read());

		// Arm: the saw yields the gargoyle arm and hides the arm object.
		csEventController_2_4_Arm t_Arm = Face<csEventController_2_4_Arm>(e => e.mArm = Obj("Arm"));
		Use("item_2_5_saw");
		Assert.Equal(T("text_2_4_2"), Read());
		Assert.Equal("1", Count("item_2_4_gargoyle_arms"));
		Assert.False(t_Arm.mArm.activeSelf);

		// Doll: one use gives two items, the church key and the maria item that the statue block
		// uses.
		Face<csEventController_2_7_Doll>();
		Use("item_1_38_feeding_bottle");
		Assert.Equal(T("text_2_7_7"), Read());
		Assert.Equal("1", Count("item_2_7_small_church_key"));
		Assert.Equal("1", Count("item_0_5_maria"));
		// Repeating the item opens no message; A then gives the finished text.
		Use("item_1_38_feeding_bottle");
		Assert.Null(Msg());
		A();
		Assert.Equal(T("text_2_7_8"), Read());

		// Toolbox: locked text on A, item on key use, done text on A afterwards.
		Face<csEventController_2_15_Toolbox>();
		A();
		Assert.Equal(T("text_2_15_1"), Read());
		Use("item_2_22_Toolbox_key");
		Assert.Equal(T("text_2_15_2"), Read());
		Assert.Equal("1", Count("item_2_15_driver"));
		A();
		Assert.Equal(T("text_2_15_3"), Read());

		// Keeper PC: a puzzle piece gives two texts, then the SD card gives a text from another
		// event followed by this one's.
		Face<csEventController_2_38_KeeperPC>();
		Use("item_0_0_puzzle_1");
		Assert.Equal(T("text_2_38_4"), Read());
		Assert.Equal(T("text_2_38_5"), Read());
		A();
		Assert.Equal(T("text_2_38_20"), Read());
		Use("item_0_0_cellphone_sdcard");
		Assert.Equal(T("text_1_39_5"), Read());
		Assert.Equal(T("text_2_38_21"), Read());
		// The puzzle piece is still counted as "1" while the card is down to "0", so only the card
		// is used up.
		Assert.Equal("1", Count("item_0_0_puzzle_1"));
		Assert.Equal("0", Count("item_0_0_cellphone_sdcard"));

		// Film case: key gives the film, A then gives the emptied text.
		Face<csEventController_3_11_Film>();
		Use("item_1_1_film_case_key");
		Assert.Equal(T("text_3_11_1"), Read());
		Assert.Equal("1", Count("item_3_11_film"));
		A();
		Assert.Equal(T("text_3_11_3"), Read());

		// Wood panel starts hidden and is shown by using the panel item.
		csEventController_3_13_WoodPanelEvent t_Panel = Face<csEventController_3_13_WoodPanelEvent>(e => e.mWoodPanel = Obj("Panel"));
		Assert.False(t_Panel.mWoodPanel.activeSelf);
		Use("item_3_16_wood_panel");
		Assert.True(t_Panel.mWoodPanel.activeSelf);
		A();
		Assert.Equal(T("text_3_13_4"), Read());

		// Star circle: the doll item yields the passage key.
		Face<csEventController_3_22_StarCircle>();
		Use("item_3_12_twins_doll2");
		Assert.Equal(T("text_3_22_6"), Read());
		Assert.Equal("1", Count("item_3_22_woman_passage_key"));

		// Projector has three item stages: lock key, lens, then film.
		Face<csEventController_3_37_Projector>();
		Use("item_1_38_film_lock_key");
		Assert.Equal(LO.SysString("sys_event_open5"), Read());
		Assert.Equal(T("text_3_37_4"), Read());
		Assert.Equal("1", Count("item_3_37_musicbox_winding"));
		Use("item_2_12_projector_lens");
		Assert.Equal(T("text_3_37_6"), Read());
		A();
		Assert.Equal(T("text_3_37_7"), Read());
		// The film hides the left button list, then after 1.2 s shows the ending message and the
		// ending illustration on the fade.
		Use("item_3_11_film");
		Assert.False(S.Pad.mButtonListLeft.activeSelf);
		S.Seconds(1.2f);
		Assert.Equal(T("text_3_37_8"), Read());
		Assert.Equal("Ending_Astronaut", S.Fade.mIllustSprite.spriteName);
		Assert.True(S.Fade.mIllustSprite.gameObject.activeSelf);
	}

	// A fresh scene with the event on the walkable tile right of the player, who then walks onto it.
	T Pass<T>(Action<T> _setup = null, params string[] _data) where T : csTileEventBase
	{
		// Unlike Face, the event's tile at (1, 0) stays walkable and the player walks onto it.
		S = new PlayScene();
		T t_Event = Add<T>(1, 0, _setup);
		Begin(_data);
		S.Walk("PadRight");
		return t_Event;
	}

	/// <summary>
	/// Item events on the faced tile, each taken by pressing A, with the side effects they cause in
	/// the room.
	/// </summary>
	[Fact]
	public void TileItemsAreTakenWithTheirRoomEffects()
	{
		// Ventilator: taking the item reveals the red hand object.
		csEventController_1_1_Ventilator t_Vent = Face<csEventController_1_1_Ventilator>(e => { e.mItemKey = "item_1_1_film_case_key"; e.mRedHand = Obj("RedHand"); });
		Assert.False(t_Vent.mRedHand.activeSelf);
		A();
		Assert.True(t_Vent.mRedHand.activeSelf);
		Assert.Equal("1", Count("item_1_1_film_case_key"));

		// Closet: taking the item spawns a monster at (4, 4) and saves the appear flag.
		Face<csEventController_1_5_Closet>(e => { e.mItemKey = "item_1_21_shelves_key"; e.mMonsterCreateTile = S.Tile(4, 4); });
		A();
		Assert.Equal(1, Monsters());
		Assert.Equal("Y", S.Info.GetStringData("EVENT_Room_1_5_MonsterAppear"));

		// Set inside the Beaker setup, so each call to Beaker replaces it with that scene's
		// cabinet.
		csEventController_1_37_Cabinet t_Cabinet = null;
		csEventController_1_37_Beaker Beaker(params string[] _data)
		{
			return Face<csEventController_1_37_Beaker>(e =>
			{
				e.mItemKey = "item_1_37_Beaker";
				e.mItemObject = Obj("Beaker");
				// The cabinet gets the beaker's event key, so one saved flag drives both objects.
				t_Cabinet = Obj("Cabinet").AddComponent<csEventController_1_37_Cabinet>();
				t_Cabinet.mEventKey = e.mEventKey;
				t_Cabinet.mOpenObj = S.Create("Open", t_Cabinet.gameObject);
				t_Cabinet.mCloseObj = S.Create("Closed", t_Cabinet.gameObject);
				// The cabinet starts closed: open object hidden, closed object shown.
				t_Cabinet.mOpenObj.SetActive(false);
				e.mCabinets = new[] { t_Cabinet };
			}, _data);
		}
		// First run: A takes the beaker, opens the cabinet and saves the warning flag.
		Beaker();
		A();
		Assert.True(t_Cabinet.mOpenObj.activeSelf && !t_Cabinet.mCloseObj.activeSelf);
		Assert.Equal("Y", S.Info.GetStringData("EVENT_Room_1_37_MonsterWarning"));
		// Second run seeds EVENT_0_1 as "Y", and the beaker starts hidden with the cabinet already
		// open, as after a new start.
		Assert.False(Beaker("EVENT_0_1", "Y").mItemObject.activeSelf);
		Assert.True(t_Cabinet.mOpenObj.activeSelf && !t_Cabinet.mCloseObj.activeSelf);

		// Item with a monster object whose sprites are named from "red_hand" with a count of 4.
		csEventController_1_20_Item t_Item = Face<csEventController_1_20_Item>(e =>
		{
			e.mItemKey = "item_3_16_wood_panel";
			e.mItemObject = Obj("Item");
			e.mMonster = Obj("Monster").AddComponent<csEventController_1_20_Monster>();
			e.mMonster.gameObject.AddComponent<SpriteRenderer>();
			e.mMonster.mObjectName = "red_hand";
			e.mMonster.mSpriteCount = 4;
		});
		A();
		Assert.False(t_Item.mItemObject.activeSelf);
		// Taking the item makes the faced tile walkable even though Face blocked it.
		Assert.True(S.Tile(0, 1).mEnableMove);
		Assert.Equal(T("text_1_20_2"), Read());
		// Half a second after the message, the monster's renderer has a sprite set.
		S.Seconds(0.5f);
		Assert.NotNull(t_Item.mMonster.mSpriteRenderer.sprite);

		// Disable event: taking the item spawns a monster and saves a flag under another room's
		// key.
		Face<csEventController_2_1_DisableEvent>(e => { e.mItemKey = "item_2_5_saw"; e.mItemObject = Obj("Item"); e.mMonsterCreateTile = S.Tile(4, 4); });
		A();
		Assert.Equal(1, Monsters());
		Assert.Equal("Y", S.Info.GetStringData("EVENT_Room_2_25_MonsterAppear"));

		// Bottle: two dialogue lines, each formatted as speaker name, " : ", text.
		Face<csEventController_2_3_DrinkBottle>(e => e.mItemKey = "item_1_38_feeding_bottle");
		A();
		Assert.Equal(LO.SysString("sys_name_1") + " : " + LO.SysString("sys_event_q1"), Read());
		Assert.Equal(LO.SysString("sys_name_10") + " : " + T("text_2_3_2"), Read());

		// Puzzle board: the first A shows a text and gives no piece.
		Face<csEventController_2_42_PuzzleBoard>(e => e.mItemKey = "item_0_0_puzzle_1");
		A();
		Assert.Equal(T("text_2_42_18"), Read());
		Assert.Equal("0", Count("item_0_0_puzzle_1"));
		// With the clear preference set to "Y", the next A gives the piece.
		PlayerPrefs.SetString("App_sys_passward_clear", "Y");
		A();
		Assert.Equal("1", Count("item_0_0_puzzle_1"));

		// Corpse without fire data: A does not give the access key.
		csEventController_3_24_BurnedCorpse t_Corpse = Face<csEventController_3_24_BurnedCorpse>(e => { e.mItemKey = "item_3_32_emergency_access_key"; e.mBurnedCorpse = Obj("Corpse"); });
		Assert.False(t_Corpse.mBurnedCorpse.activeSelf);
		A();
		Assert.Equal("0", Count("item_3_32_emergency_access_key"));
		// Here a fire tile component is added and the fire flag is saved as "N"; the tile then has
		// no fire component and A gives the key.
		Face<csEventController_3_24_BurnedCorpse>(e => { e.mItemKey = "item_3_32_emergency_access_key"; e.mBurnedCorpse = Obj("Corpse"); e.gameObject.AddComponent<csFireTile>(); }, "EVENT_Floor_3_Fire", "N");
		Assert.Null(S.Tile(0, 1).GetComponent<csFireTile>());
		A();
		Assert.Equal("1", Count("item_3_32_emergency_access_key"));
	}

	/// <summary>
	/// Monster triggers fire on walking onto the tile, only when their activate key is "Y", and
	/// only once.
	/// </summary>
	[Fact]
	public void PassingTriggersSetMonstersOff()
	{
		// Key not set: walking on spawns nothing.
		Pass<csEventController_1_6_MonsterTrigger>(e => { e.mActivateKey = "EVENT_Armed"; e.mCreateMonsterTile = S.Tile(4, 4); });
		Assert.Equal(0, Monsters());
		Pass<csEventController_1_6_MonsterTrigger>(e => { e.mActivateKey = "EVENT_Armed"; e.mCreateMonsterTile = S.Tile(4, 4); }, "EVENT_Armed", "Y");
		Assert.Equal(1, Monsters());
		// Stepping off and back keeps the count at one, so the trigger does not fire twice.
		S.Walk("PadLeft");
		S.Walk("PadRight");
		Assert.Equal(1, Monsters());

		// Gated by an item flag; firing spawns one monster and locks the save point at (3, 3).
		csEventController_2_29_PassTileMonsterTrigger t_Trigger = Pass<csEventController_2_29_PassTileMonsterTrigger>(e => { e.mSavePoint = Add<csEventSavePoint>(3, 3); e.mCreateMonsterTile = S.Tile(4, 4); }, "ITEM_item_2_30_woman_passage_key", "Y");
		Assert.Equal(1, Monsters());
		Assert.True(t_Trigger.mSavePoint.mIsLocked);

		Pass<csEventController_2_40_PassTileMonsterTrigger>(e => { e.mActivateKey = "EVENT_Armed"; e.mMonsterCreateTile = S.Tile(4, 4); }, "EVENT_Armed", "Y");
		Assert.Equal(1, Monsters());
		S.Walk("PadLeft");
		S.Walk("PadRight");
		Assert.Equal(1, Monsters());

		// Closet trigger: shows the open closet, spawns a monster and saves the disappear flag as
		// "N".
		csEventController_3_1_MonsterTrigger t_Closet = Pass<csEventController_3_1_MonsterTrigger>(e => { e.mOpenCloset = Obj("Open"); e.mCreateMonsterTile = S.Tile(4, 4); }, "ITEM_item_3_1_3floor_therapy1_key", "Y");
		Assert.True(t_Closet.mOpenCloset.activeSelf);
		Assert.Equal(1, Monsters());
		Assert.Equal("N", S.Info.GetStringData("EVENT_Room_3_1_MonsterDisappearEventOver"));

		// Built by hand so the wood panel is held before the event is added and the scene
		// activated, which Pass has no step for.
		S = new PlayScene();
		S.Info.AddItemCount("item_3_16_wood_panel");
		csEventController_3_16_MonsterTrigger t_Swap = Add<csEventController_3_16_MonsterTrigger>(1, 0, e =>
		{
			e.mOnObjList = new[] { Obj("On") };
			e.mOffObjList = new[] { Obj("Off") };
			// A message event at (2, 2) is handed to the trigger.
			e.mMessageCom = Add<csEventInfoMessage>(2, 2);
			e.mMonsterCreatePos = S.Tile(4, 4);
		});
		Begin();
		// The on objects start hidden and are swapped with the off objects when the player walks
		// on.
		Assert.False(t_Swap.mOnObjList[0].activeSelf);
		S.Walk("PadRight");
		Assert.True(t_Swap.mOnObjList[0].activeSelf && !t_Swap.mOffObjList[0].activeSelf);
		Assert.Equal(1, Monsters());
		// Walking on also sets WP to 90.
		Assert.Equal(90f, S.Character.mWP);
		// One frame later the message event's component is gone from its tile.
		S.Frames(1);
		Assert.Null(S.Tile(2, 2).GetComponent<csEventInfoMessage>());
	}

	/// <summary>
	/// Pass tiles that show messages, play scares or pause input.
	/// </summary>
	[Fact]
	public void PassingTilesScareAndShowMessages()
	{
		Pass<csEventController_2_24_PassTileMessage>(e => e.mActivateKey = "EVENT_Armed", "EVENT_Armed", "Y");
		Assert.Equal(LO.SysString("sys_event_open2"), Read());
		// After the message the tile no longer counts as having an event.
		Assert.False(S.Tile(1, 0).mHaveEvent);

		csEventController_2_26_PassTile t_Hand = Pass<csEventController_2_26_PassTile>(e => { e.mActivateKey = "EVENT_Armed"; e.mHandprint = Obj("Handprint"); }, "EVENT_Armed", "Y");
		Assert.True(t_Hand.mHandprint.activeSelf);

		// This trigger hides the left buttons and shows its message only after 1 s.
		Pass<csEventController_2_26_PassTileTrigger>(null, "ITEM_item_2_30_woman_passage_key", "Y");
		Assert.False(S.Pad.mButtonListLeft.activeSelf);
		Assert.Null(Msg());
		S.Seconds(1f);
		Assert.Equal(T("text_2_26_1"), Read());

		// Footprint: shown at once, with the pad hidden for about 0.8 s.
		csEventController_2_27_FootPrint t_Foot = Pass<csEventController_2_27_FootPrint>(e => e.mFootPrint = Obj("Footprint"));
		Assert.True(t_Foot.mFootPrint.activeSelf);
		Assert.False(S.Pad.mButtonListLeft.activeSelf);
		S.Seconds(0.8f);
		Assert.True(S.Pad.mButtonListLeft.activeSelf);

		// Needs both the activate key and the note flag; it hides the pad and saves its own key,
		// here "EVENT_1_0".
		Pass<csEventController_3_10_PassTile>(e => e.mActivateKey = "EVENT_Armed", "EVENT_Armed", "Y", "EVENT_Room_3_10_Note", "Y");
		Assert.False(S.Pad.mButtonListLeft.activeSelf);
		Assert.Equal("Y", S.Info.GetStringData("EVENT_1_0"));

		// Shows a speaker line and saves the flag that disables a patrol monster.
		Pass<csEventController_3_25_PassTile>(null, "ITEM_item_3_32_emergency_access_key", "Y");
		Assert.Equal(LO.SysString("sys_name_10") + " : " + T("text_3_25_4"), Read());
		Assert.Equal("Y", S.Info.GetStringData("EVENT_Room_3_23_PatrolMonster_Disable"));

		// Message after 1 s, buttons back 0.5 s later, and the player can then walk back to (0,
		// 0).
		Pass<csEventController_3_26_PassTileTrigger>();
		Assert.Null(Msg());
		S.Seconds(1f);
		Assert.Equal(T("text_3_26_1"), Read());
		S.Seconds(0.5f);
		Assert.True(S.Pad.mButtonListLeft.activeSelf);
		S.Walk("PadLeft");
		Assert.Same(S.Tile(0, 0).gameObject, S.Character.mCurrentPlayerTile);

		// Room music is started so the test can see the message event stop it; ResumePlay
		// afterwards restores playback for later blocks.
		csBGMManager.ResumePlay();
		csBGMManager.PlayBGM("bgm_room");
		Pass<csEventController_3_29_PassTileMessage>(e => e.mMessage = "text_3_26_1");
		Assert.Equal(T("text_3_26_1"), Read());
		Assert.False(AudioController.IsPlaying("bgm_room"));
		csBGMManager.ResumePlay();

		// Shows an illustration, starts a sound by 1.5 s and gives back the buttons 2 s later.
		Pass<csEventController_3_37_PassTileEventTrigger>(e => e.mActivateKey = "EVENT_Armed", "EVENT_Armed", "Y");
		Assert.Equal("Game_Illustration_5_7", S.Fade.mIllustSprite.spriteName);
		S.Seconds(1.5f);
		Assert.True(AudioController.IsPlaying("sound_3_70_ghost_zoom_in"));
		S.Seconds(2f);
		Assert.True(S.Pad.mButtonListLeft.activeSelf);

		Pass<csEventController_3_39_PassTile>(e => e.mActivateKey = "EVENT_Armed", "EVENT_Armed", "Y");
		S.Seconds(1f);
		Assert.Equal(LO.SysString("sys_name_1") + " : " + LO.SysString("sys_event_q1"), Read());
		Assert.Equal(T("text_3_39_8"), Read());

		// Message trigger: shows once; walking off and back shows nothing.
		Pass<csEventController_3_39_PassTileMessageTrigger>(e => e.mMessage = "text_3_25_4");
		Assert.Equal(LO.SysString("sys_name_10") + " : " + T("text_3_25_4"), Read());
		S.Walk("PadLeft");
		S.Walk("PadRight");
		Assert.Null(Msg());

		// Seeded as finished, this pass tile is removed from the faced tile on start.
		Face<csEventController_1_37_PassTile>(null, "EVENT_0_1", "Y");
		Assert.False(S.Tile(0, 1).mHaveEvent);

		// The spider is shown only after the message is read; 0.5 s later the buttons are still
		// hidden.
		csEventController_1_6_SpiderTrigger t_Spider = Pass<csEventController_1_6_SpiderTrigger>(e => { e.mActivateKey = "EVENT_Armed"; e.mSpider = Obj("Spider"); }, "EVENT_Armed", "Y");
		Assert.False(t_Spider.mSpider.activeSelf);
		Assert.Equal(T("text_1_6_7"), Read());
		Assert.True(t_Spider.mSpider.activeSelf);
		S.Seconds(0.5f);
		Assert.False(S.Pad.mButtonListLeft.activeSelf);
	}

	/// <summary>
	/// Builds a positioned hazard with a renderer and a box collider already attached when C is
	/// added.
	/// </summary>
	GameObject Hazard<C>(string _name, Vector3 _position) where C : Component
	{
		GameObject t_Object = Obj(_name);
		t_Object.transform.position = _position;
		t_Object.AddComponent<SpriteRenderer>();
		t_Object.AddComponent<BoxCollider>();
		t_Object.AddComponent<C>();
		return t_Object;
	}

	/// <summary>
	/// Hazards that damage the player over time or end the game.
	/// </summary>
	[Fact]
	public void HazardsHurtOrEndTheGame()
	{
		S = new PlayScene();
		// A 10-point red hand on the player's tile: one hit by 1.5 s, a second by 3.5 s, so 100
		// becomes 90 then 80.
		Hazard<csEventController_1_1_RedHand>("RedHand", Vector3.zero).GetComponent<csEventController_1_1_RedHand>().mHPDamage = 10f;
		Begin();
		S.Seconds(1.5f);
		Assert.Equal(90f, S.Character.mHP);
		S.Seconds(2f);
		Assert.Equal(80f, S.Character.mHP);

		// A scene built with other constructor arguments and a red hand at y -3.287; within 5
		// frames one hit lands and the game ends.
		S = new PlayScene(5, 5, 0, 3);
		Hazard<csEventController_3_13_RedHand>("RedHand", new Vector3(0f, -3.287f, 0f)).GetComponent<csEventController_3_13_RedHand>().mHPDamage = 10f;
		Begin();
		S.Frames(5);
		Assert.Equal(90f, S.Character.mHP);
		Assert.True(S.IsGameOver());

		S = new PlayScene();
		GameObject t_Knife = null;
		Add<csEventController_2_25_KnifeTrigger>(1, 0, e =>
		{
			e.mEventActivateKey = "EVENT_Armed";
			// The knife is a child of tile (1, 4), inactive until the trigger fires.
			t_Knife = S.Create("Knife", S.Tile(1, 4).gameObject);
			t_Knife.transform.position = new Vector3(1f, -4f, 0f);
			t_Knife.AddComponent<BoxCollider>();
			t_Knife.AddComponent<csEventController_2_25_Knife>();
			t_Knife.SetActive(false);
			e.mKnifes = new[] { t_Knife };
		});
		Begin("EVENT_Armed", "Y");
		S.Walk("PadRight");
		S.Seconds(1f);
		// Unity's overloaded equality makes a destroyed object compare equal to null, so this
		// checks the knife was destroyed.
		Assert.True(t_Knife == null);
		// One knife hit takes HP to 50 and WP to 40.
		Assert.Equal(50f, S.Character.mHP);
		Assert.Equal(40f, S.Character.mWP);

		S = new PlayScene();
		Add<csEventController_2_39_KnifeTrigger>(1, 0, e => { e.mEventActivateKey = "EVENT_Armed"; e.mKnifePositions = new[] { new Vector2(1f, -3f) }; });
		GameObject t_Falling = Hazard<csEventController_2_39_Knife>("Falling", new Vector3(2f, 2f, 0f));
		Begin("EVENT_Armed", "Y");
		// The falling knife starts inactive after Begin; the first walk costs 50 HP.
		Assert.False(t_Falling.activeSelf);
		S.Walk("PadRight");
		S.Seconds(1f);
		Assert.Equal(50f, S.Character.mHP);
		// The second walk plus enabling the knife kills: it is destroyed and HP reaches 0.
		S.Walk("PadRight");
		t_Falling.SetActive(true);
		S.Seconds(1f);
		Assert.True(t_Falling == null);
		Assert.Equal(0f, S.Character.mHP);

		S = new PlayScene();
		// Blade moves from x -3 toward the BladeEnd object at x 3; HP is 50 after 2.2 s and 0
		// after 4.2 s.
		GameObject t_Blade = Hazard<csEventController_3_36_Blade>("Blade", new Vector3(-3f, 0f, 0f));
		S.Create("Image", t_Blade);
		GameObject t_Dest = Obj("BladeEnd");
		t_Dest.transform.position = new Vector3(3f, 0f, 0f);
		t_Blade.GetComponent<csEventController_3_36_Blade>().mDestPosObj = t_Dest;
		Begin();
		S.Seconds(2.2f);
		Assert.Equal(50f, S.Character.mHP);
		S.Seconds(2f);
		Assert.Equal(0f, S.Character.mHP);

		S = new PlayScene();
		GameObject t_Spider = Hazard<csEventController_2_30_SpiderKing>("SpiderKing", Vector3.zero);
		Begin();
		// Enabled again after Begin; the game is not over at 0.5 s but is by 1.5 s.
		t_Spider.SetActive(true);
		S.Seconds(0.5f);
		Assert.False(S.IsGameOver());
		S.Seconds(1f);
		Assert.True(S.IsGameOver());

		S = new PlayScene();
		// Red hand monster with an animated Hand child ends the game within 0.5 s.
		GameObject t_RedHand = Hazard<csEventController_2_26_RedHandMonster>("RedHand", Vector3.zero);
		S.Create("Hand", t_RedHand).AddComponent<SpriteRenderer>().gameObject.AddComponent<csAnimationObject>();
		Begin();
		S.Seconds(0.5f);
		Assert.True(S.IsGameOver());

		// Each Pass starts a new scene, so each hole ends the game on its own.
		Pass<csEventController_1_20_Hole>();
		Assert.True(S.IsGameOver());
		Pass<csEventController_3_22_Hole>();
		Assert.True(S.IsGameOver());

		// With the no15 key held, walking on moves the death animation from (4, 4) to the stepped
		// tile at (1, 0), shows it, and the game ends within 1 s.
		S = new PlayScene();
		S.Info.AddItemCount("item_3_13_no15_key");
		csAnimationObject t_Death = null;
		Add<csEventController_3_13_PassTileTrigger>(1, 0, e =>
		{
			t_Death = S.Create("Death", S.Tile(4, 4).gameObject).AddComponent<csAnimationObject>();
			t_Death.gameObject.AddComponent<SpriteRenderer>();
			t_Death.gameObject.SetActive(false);
			e.mAnimationObj = t_Death;
		});
		Begin();
		S.Walk("PadRight");
		Assert.True(t_Death.gameObject.activeSelf);
		Assert.Equal(new Vector3(1f, 0f, 0f), t_Death.transform.position);
		S.Seconds(1f);
		Assert.True(S.IsGameOver());

		// The doll head event makes the faced tile walkable on start; arming it later drops the
		// head to (0, -1) within 1.5 s and blocks the tile again.
		csEventController_3_10_DollHead t_Head = Face<csEventController_3_10_DollHead>(e => { e.mActivateKey = "EVENT_Armed"; e.mDollHead = Obj("Head"); });
		Assert.False(t_Head.mDollHead.activeSelf);
		Assert.True(S.Tile(0, 1).mEnableMove);
		S.Info.SetStringData("EVENT_Armed", "Y");
		S.Seconds(1.5f);
		Assert.Equal(new Vector3(0f, -1f, 0f), t_Head.mDollHead.transform.position);
		Assert.False(S.Tile(0, 1).mEnableMove);
		Assert.True(S.Tile(0, 1).mHaveEvent);

		S = new PlayScene();
		// Stone starts inactive and is enabled after Begin; it starts near y 3 and reaches y 0
		// within 1.2 s, blocking tile (2, 2).
		csEventController_2_9_Stone t_Stone = S.Create("Stone", S.Tile(4, 4).gameObject).AddComponent<csEventController_2_9_Stone>();
		t_Stone.mControlTiles = new[] { S.Tile(2, 2) };
		t_Stone.gameObject.SetActive(false);
		Begin();
		t_Stone.gameObject.SetActive(true);
		Assert.Equal(3f, t_Stone.transform.position.y, 1);
		S.Seconds(1.2f);
		Assert.Equal(0f, t_Stone.transform.position.y);
		Assert.False(S.Tile(2, 2).mEnableMove);
	}

	// A window on the faced tile whose remote turns on a switch that opens bars over tile (2, 2).
	csEventController_3_23_SteelBarredWindow Bars(params string[] _data)
	{
		// Filled in by the switch's setup, which runs while the window's setup runs.
		csEventController_3_23_SteelBarredWindow t_Bars = null;
		// The switch sits at (4, 4), so its saved key is "EVENT_4_4".
		Face<csEventController_1_25_SteelBarredWindow>(e => e.mSwitch = Add<csEventController_1_25_Switch>(4, 4, w =>
		{
			t_Bars = Obj("Bars").AddComponent<csEventController_3_23_SteelBarredWindow>();
			t_Bars.mTiles = new[] { S.Tile(2, 2) };
			t_Bars.mFrame_Close = S.Create("Frame", t_Bars.gameObject);
			w.mSwitchObjects = new csSwitchObject[] { t_Bars };
		}), _data);
		return t_Bars;
	}

	/// <summary>
	/// Remote switches open bars, and saved flags restore them on a new start.
	/// </summary>
	[Fact]
	public void SwitchesOpenTheirBarsAndComeBackOnANewStart()
	{
		csEventController_3_23_SteelBarredWindow t_Bars = Bars();
		Assert.False(S.Tile(2, 2).mEnableMove);
		Assert.True(t_Bars.mFrame_Close.activeSelf);
		// While locked, A shows the closed system text.
		A();
		Assert.Equal(LO.SysString("sys_event_close5"), Read());
		// The remote is used up and opens tile (2, 2), removing its event and closing frame.
		Use("item_2_38_remote_control5");
		Assert.True(S.Tile(2, 2).mEnableMove);
		Assert.False(S.Tile(2, 2).mHaveEvent || t_Bars.mFrame_Close.activeSelf);
		Assert.Equal("0", Count("item_2_38_remote_control5"));

		// Seeding the switch key as "Y" starts the bars already open.
		t_Bars = Bars("EVENT_4_4", "Y");
		Assert.True(S.Tile(2, 2).mEnableMove);
		Assert.False(t_Bars.mFrame_Close.activeSelf);

		// A switch with no objects still saves its key when its remote is used.
		Face<csEventController_1_28_SteelBarredWindow>(e => e.mSwitch = Add<csEventController_1_28_Switch>(4, 4, w => w.mSwitchObjects = new csSwitchObject[0]));
		Use("item_1_15_remote_control6");
		Assert.Equal("Y", S.Info.GetStringData("EVENT_4_4"));

		// "N" turns the switch on by a direct call, and A alone opens nothing; "Y" starts it on.
		// Both branches then pass the same checks.
		foreach(string t_Saved in new[] { "N", "Y" })
		{
			csEventController_2_28_Switch t_Switch = Face<csEventController_2_28_Switch>(e =>
			{
				e.mSwitchOnSprite = Obj("On");
				e.mSwitchOffSprite = Obj("Off");
				e.mSteelBarredWindow = Obj("Window");
				e.mEnableMoveControlTiles = new[] { S.Tile(2, 2) };
				// Tile (2, 2) is blocked and given a message event so the test can see switching
				// on clear both.
				S.Tile(2, 2).mEnableMove = false;
				Add<csEventInfoMessage>(2, 2);
			}, "EVENT_0_1", t_Saved);
			if(t_Saved == "N")
			{
				A();
				Assert.Null(Msg());
				Assert.False(t_Switch.mSwitchOnSprite.activeSelf);
				t_Switch.SwitchOn();
				Assert.Equal(T("text_3_25_2"), Read());
			}
			Assert.True(t_Switch.mSwitchOnSprite.activeSelf && !t_Switch.mSwitchOffSprite.activeSelf && !t_Switch.mSteelBarredWindow.activeSelf);
			Assert.True(S.Tile(2, 2).mEnableMove);
			Assert.Null(S.Tile(2, 2).GetComponent<csEventInfoMessage>());
			A();
			Assert.Equal(T("text_3_23_5"), Read());
		}

		// This switch starts off and opens the tile when switched on.
		csEventController_3_27_Switch t_Switch27 = Face<csEventController_3_27_Switch>(e =>
		{
			e.mSwitchOnSprite = Obj("On");
			e.mSwitchOffSprite = Obj("Off");
			e.mSteelBarredWindow = Obj("Window");
			e.mEnableMoveControlTiles = new[] { S.Tile(2, 2) };
			S.Tile(2, 2).mEnableMove = false;
		});
		Assert.True(t_Switch27.mSwitchOffSprite.activeSelf);
		t_Switch27.SwitchOn();
		Assert.Equal(T("text_3_25_2"), Read());
		Assert.True(S.Tile(2, 2).mEnableMove);
		Assert.False(t_Switch27.mSteelBarredWindow.activeSelf);
	}

	/// <summary>
	/// Covers mirrors, the key sign, doors, notes, closets and objects that act when disabled.
	/// </summary>
	[Fact]
	public void MirrorsSignDoorsNotesClosetsAndDisabledObjects()
	{
		S = new PlayScene(5, 5, 1, 1);
		csEventController_2_12_BlueMan t_BlueMan = Obj("BlueMan").AddComponent<csEventController_2_12_BlueMan>();
		t_BlueMan.mEventKey = "EVENT_BlueMan";
		// Three mirrors; the one at (0, 1) is the center mirror, the others are plain mirrors
		// through the inferred generic Add.
		foreach((int, int) t_Tile in new[] { (1, 2), (2, 1), (0, 1) })
		{
			S.Tile(t_Tile.Item1, t_Tile.Item2).mEnableMove = false;
			Action<csEventController_2_12_Mirror> t_Setup = e => { e.mCrack = Obj("Crack"); e.mPiece = Obj("Piece"); e.mBlueManCom = t_BlueMan; };
			if(t_Tile.Item1 == 0) Add<csEventController_2_12_CenterMirror>(0, 1, t_Setup);
			else Add(t_Tile.Item1, t_Tile.Item2, t_Setup);
		}
		Begin();
		// A second hammer use on the same mirror leaves the broken count at "1", so each mirror
		// breaks once.
		Use("item_2_20_small_hammer");
		Use("item_2_20_small_hammer");
		Assert.Equal("1", S.Info.GetStringData("EVENT_Room_2_12_BrokenMirrorCount"));
		// Each walk aims the next hammer use at another mirror.
		S.Walk("PadRight");
		Use("item_2_20_small_hammer");
		S.Walk("PadLeft");
		Use("item_2_20_small_hammer");
		// After all three, the hammer is gone and the lens given; the blue man stays visible until
		// the message is read, then hides and saves its key.
		Assert.Equal("0", Count("item_2_20_small_hammer"));
		Assert.Equal("1", Count("item_2_12_projector_lens"));
		Assert.True(t_BlueMan.gameObject.activeSelf);
		Assert.Equal(T("text_2_12_10"), Read());
		Assert.False(t_BlueMan.gameObject.activeSelf);
		Assert.Equal("Y", S.Info.GetStringData("EVENT_BlueMan"));

		// Each call makes a new blue man and stores it in t_BlueMan for the asserts.
		csEventController_2_12_Mirror Mirror(params string[] _data)
		{
			return Face<csEventController_2_12_Mirror>(e =>
			{
				e.mCrack = S.Create("Crack", e.gameObject);
				e.mPiece = S.Create("Piece", e.gameObject);
				e.mCrack.SetActive(false);
				e.mPiece.SetActive(false);
				e.mBlueManCom = t_BlueMan = Obj("BlueMan").AddComponent<csEventController_2_12_BlueMan>();
				t_BlueMan.mEventKey = "EVENT_BlueMan";
			}, _data);
		}
		// A plain mirror broken third uses up the hammer too.
		Mirror("EVENT_Room_2_12_BrokenMirrorCount", "2");
		// With the count seeded at "2", this break is the third.
		Use("item_2_20_small_hammer");
		Assert.Equal("0", Count("item_2_20_small_hammer"));
		Assert.False(t_BlueMan.gameObject.activeSelf);
		// A new start keeps a broken mirror broken and the blue man gone.
		csEventController_2_12_Mirror t_Broken = Mirror("EVENT_0_1", "Y", "EVENT_BlueMan", "Y");
		// Seeded as broken, the crack and piece are shown and the blue man hidden on start.
		Assert.True(t_Broken.mCrack.activeSelf && t_Broken.mPiece.activeSelf);
		Assert.False(t_BlueMan.gameObject.activeSelf);

		S = new PlayScene();
		// Keyboards at (1, 0), (2, 0) and (3, 0) play "1", "2", "3". Right, right, right, left
		// steps on 1, 2, 3, 2, so no match yet. The next left adds 1, ending in 3, 2, 1.
		csEventController_1_3_Sign t_Sign = Add<csEventController_1_3_Sign>(4, 4, e => e.mAnswer = "321");
		for(int i = 1; i <= 3; i++) Add<csEventController_1_3_Keyboard>(i, 0, e => { e.mSign = t_Sign; e.mScale = i.ToString(); });
		Begin();
		foreach(string t_Pad in new[] { "PadRight", "PadRight", "PadRight", "PadLeft" }) S.Walk(t_Pad);
		Assert.Null(Msg());
		S.Walk("PadLeft");
		Assert.Equal(LO.SysString("sys_event_open2"), Read());
		Assert.Equal("Y", S.Info.GetStringData("EVENT_4_4"));
		// Repeating 3, 2, 1 shows nothing, so the sign opens once.
		foreach(string t_Pad in new[] { "PadRight", "PadRight", "PadLeft", "PadLeft" }) S.Walk(t_Pad);
		Assert.Null(Msg());

		// An unlocked door shows nothing; set to "LOCK" it shows the closed text.
		csEventController_3_38_Door t_Door = Face<csEventController_3_38_Door>();
		A();
		Assert.Null(Msg());
		t_Door.mEventState = "LOCK";
		A();
		Assert.Equal(LO.SysString("sys_event_close7"), Read());

		// Locked message with its sound; once the key is "Y" and 0.5 s pass, A shows nothing.
		Face<csEventController_2_40_Lock>(e => e.mLockedMessage = "text_2_42_18");
		A();
		Assert.Equal(T("text_2_42_18"), Read());
		Assert.True(AudioController.IsPlaying("sound_2_44_instruments_cabinet_glass_music"));
		S.Info.SetStringData("EVENT_0_1", "Y");
		S.Seconds(0.5f);
		A();
		Assert.Null(Msg());

		// The note shows one text, then with the camera zoom preference another, and saves its
		// key.
		Face<csEventController_3_10_Note>();
		A();
		Assert.Equal(T("text_3_10_2"), Read());
		PlayerPrefs.SetString("App_sys_camera_zoom", "Y");
		A();
		Assert.Equal(T("text_3_10_3"), Read());
		Assert.Equal("Y", S.Info.GetStringData("EVENT_0_1"));

		// The closet shows nothing while its open object is active and shows its text once that is
		// hidden.
		csEventController_3_1_Closet t_Closet = Face<csEventController_3_1_Closet>(e => { e.mCloseCloset = Obj("Closed"); e.mOpenCloset = Obj("Open"); });
		A();
		Assert.Null(Msg());
		t_Closet.mOpenCloset.SetActive(false);
		A();
		Assert.Equal(T("text_3_1_3"), Read());

		S = new PlayScene();
		// These objects act when disabled rather than on input.
		csEventController_2_14_KeyDisable t_Key = Obj("Key").AddComponent<csEventController_2_14_KeyDisable>();
		t_Key.mEventKey = "EVENT_Key";
		csEventController_2_18_MemoDisable t_Memo = Obj("Memo").AddComponent<csEventController_2_18_MemoDisable>();
		t_Memo.mEventKey = "EVENT_Memo";
		csEventController_3_20_SoundTrigger t_Sound = Obj("Sound").AddComponent<csEventController_3_20_SoundTrigger>();
		t_Sound.mEventKey = "EVENT_Sound";
		t_Sound.mSoundTag = "sound_3_20";
		Begin();
		Assert.Null(Msg());
		t_Key.gameObject.SetActive(false);
		t_Memo.gameObject.SetActive(false);
		t_Sound.gameObject.SetActive(false);
		// Disabling them saves the key flag, starts the sound and opens two messages in this
		// order.
		Assert.Equal("Y", S.Info.GetStringData("EVENT_Key"));
		Assert.True(AudioController.IsPlaying("sound_3_20"));
		Assert.Equal(T("text_2_18_3"), Read());
		Assert.Equal(LO.SysString("sys_event_open2"), Read());
		// Enabling and disabling the memo again opens no message.
		t_Memo.gameObject.SetActive(true);
		t_Memo.gameObject.SetActive(false);
		Assert.Null(Msg());
	}
}
