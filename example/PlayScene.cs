using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the play scene in code, as the engine's scene loader would: objects are made inactive,
/// given their components and fields, then activated. PlayGameController is activated first; the
/// rest on Activate. Tile (x, y) stands at world (x, -y), so UP is y-1. Tests build their scenes
/// through this class.
/// </summary>
public class PlayScene
{
	public readonly GameObject PlayObject;
	public readonly csPlayGameController Play;
	public readonly csGameInfoController Info;
	public readonly csCharacterController Character;
	public readonly csPopupController Popups;
	public readonly csFadeInOutController Fade;
	public readonly csGameJoyPadController Pad;
	public readonly Camera MainCamera;
	public readonly GameObject Player;

	readonly Dictionary<(int, int), csTileInfo> mTiles = new Dictionary<(int, int), csTileInfo>();
	readonly List<GameObject> mPending = new List<GameObject>();
	readonly Dictionary<string, GameObject> mPadButtons = new Dictionary<string, GameObject>();

	/// <summary>
	/// A room of width by height walkable tiles, the player on the start tile.
	/// </summary>
	public PlayScene(int _width = 5, int _height = 5, int _startX = 0, int _startY = 0)
	{
		EngineLoop.ClearScene();

		// The pad reads the touch before the character walks in each frame.
		PlayObject = Create("PlayGameController");
		GameObject t_Ui = Create("UI");
		Popups = t_Ui.AddComponent<csPopupController>();
		Fade = t_Ui.AddComponent<csFadeInOutController>();
		Fade.mFadeSprite = Create("Fade", t_Ui).AddComponent<UISprite>();
		Fade.mFadeSprite.gameObject.SetActive(false);
		Fade.mIllustSprite = Create("Illust", t_Ui).AddComponent<UISprite>();
		Fade.mIllustSprite.gameObject.SetActive(false);

		GameObject t_PadObject = Create("JoyPad", t_Ui);
		Pad = t_PadObject.AddComponent<csGameJoyPadController>();
		Pad.mInGameButtonRefresher = t_PadObject.AddComponent<csIngameButtonRefresher>();
		Pad.mUICamera = Create("UICamera", t_Ui).AddComponent<Camera>();
		Pad.mButtonListLeft = Create("ButtonListLeft", t_PadObject);
		Pad.mButtonListRight = Create("ButtonListRight", t_PadObject);
		Pad.mBtn_Up = AddPadButton("PadUp", 100f, 300f);
		Pad.mBtn_Down = AddPadButton("PadDown", 100f, 100f);
		Pad.mBtn_Left = AddPadButton("PadLeft", 0f, 200f);
		Pad.mBtn_Right = AddPadButton("PadRight", 200f, 200f);
		Pad.mSelectedItemSprite = Create("ButtonB", Pad.mButtonListRight).AddComponent<UISprite>();

		Play = PlayObject.AddComponent<csPlayGameController>();
		Info = PlayObject.AddComponent<csGameInfoController>();
		Character = PlayObject.AddComponent<csCharacterController>();
		Pad.mPlayController = Play;
		Pad.mCharController = Character;

		MainCamera = Create("MainCamera").AddComponent<Camera>();
		Player = Create("Player");
		Player.tag = "PLAYER";
		Player.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 1f);
		Character.mCharacter = Player.AddComponent<csCharacter>();

		for(int y = 0; y < _height; y++)
		{
			for(int x = 0; x < _width; x++) AddTile(x, y);
		}
		Character.mPlayerStartTile = mTiles[(_startX, _startY)].gameObject;

		Play.mPlayerObject = PlayObject;
		Play.mGamePadController = Pad;
		Play.mFadeInOutController = Fade;
		Play.mPopupController = Popups;
		Play.mMainCamera = MainCamera;

		mPending.Remove(PlayObject);
		PlayObject.SetActive(true);
	}

	UISprite AddPadButton(string _name, float _x, float _y)
	{
		GameObject t_Button = Create(_name, Pad.mButtonListLeft);
		t_Button.transform.position = new Vector3(1000f + _x, _y, 0f);
		t_Button.AddComponent<BoxCollider2D>().size = new Vector2(100f, 100f);
		mPadButtons[_name] = t_Button;
		return t_Button.AddComponent<UISprite>();
	}

	/// <summary>
	/// An inactive object, top-level ones activated by Activate.
	/// </summary>
	public GameObject Create(string _name, GameObject _parent = null)
	{
		GameObject t_Object = new GameObject(_name);
		t_Object.SetActive(_parent != null);
		if(_parent != null) t_Object.transform.parent = _parent.transform;
		else mPending.Add(t_Object);
		return t_Object;
	}

	public csTileInfo AddTile(int _x, int _y)
	{
		GameObject t_Object = Create("Tile_" + _x + "_" + _y);
		t_Object.transform.position = new Vector3(_x, -_y, 0f);
		csTileInfo t_Tile = t_Object.AddComponent<csTileInfo>();
		t_Tile.mTileIndexX = _x;
		t_Tile.mTileIndexY = _y;
		mTiles[(_x, _y)] = t_Tile;
		return t_Tile;
	}

	public csTileInfo Tile(int _x, int _y) { return mTiles[(_x, _y)]; }

	/// <summary>
	/// Adds a room event to the tile, which then has an event; the setup sets its fields.
	/// </summary>
	public T AddEvent<T>(int _x, int _y, Action<T> _setup = null) where T : Component
	{
		csTileInfo t_Tile = mTiles[(_x, _y)];
		t_Tile.mHaveEvent = true;
		T t_Event = t_Tile.gameObject.AddComponent<T>();
		if(_setup != null) _setup(t_Event);
		return t_Event;
	}

	/// <summary>
	/// Activates what was built since the last call and runs a frame, so Start has run.
	/// </summary>
	public void Activate()
	{
		GameObject[] t_Pending = mPending.ToArray();
		mPending.Clear();
		foreach(GameObject t_Object in t_Pending) t_Object.SetActive(true);
		Frames(1);
	}

	public void Frames(int _count)
	{
		for(int i = 0; i < _count; i++) EngineLoop.RunFrame();
	}

	public void Seconds(float _seconds)
	{
		Frames(Mathf.RoundToInt(_seconds * 30f));
	}

	/// <summary>
	/// Holds the pad button ("PadUp", "PadDown", "PadLeft", "PadRight") until the player is on
	/// another tile, or for a second when it only turns, then lets go. A hidden pad takes no touch.
	/// </summary>
	public void Walk(string _padButton)
	{
		GameObject t_Button = mPadButtons[_padButton];
		GameObject t_From = Character.mCurrentPlayerTile;
		EngineLoop.SetTouches(new Touch { position = t_Button.transform.position, phase = TouchPhase.Stationary });
		for(int i = 0; i < 30 && Character.mCurrentPlayerTile == t_From; i++) EngineLoop.RunFrame();
		EngineLoop.ClearTouches();
		EngineLoop.RunFrame();
	}

	/// <summary>
	/// The newest open message popup, or null.
	/// </summary>
	public csCenterMessageController Message()
	{
		csCenterMessageController[] t_Messages = UnityEngine.Object.FindObjectsOfType<csCenterMessageController>();
		return t_Messages.Length == 0 ? null : t_Messages[t_Messages.Length - 1];
	}

	/// <summary>
	/// Taps the newest message popup: a typing text shows whole, a whole one goes on.
	/// </summary>
	public void Tap()
	{
		Message().MessageButtonAction();
		Frames(1);
	}

	/// <summary>
	/// Taps until no message popup is left.
	/// </summary>
	public void TapAll()
	{
		for(int i = 0; i < 20 && Message() != null; i++) Tap();
	}

	public bool IsGameOver()
	{
		return GameObject.Find("PopupGameOver") != null;
	}
}
