using UnityEngine;

/// <summary>
/// Walks the character one tile at a time toward the pad's direction, runs the faced tile's events
/// for A and B, runs PassTile on arrival, and keeps HP and WP.
/// </summary>
public class csCharacterController : MonoBehaviour {

	public csCharacter mCharacter;
	// "Default" is no direction; the pad's "" for no touch is kept as "Default".
	private string mInput = "Default";
	public string mInputString
	{
		get { return mInput; }
		set { mInput = value == string.Empty ? "Default" : value; }
	}

	public GameObject mPlayerStartTile;
	public GameObject mCurrentPlayerTile;

	public string mDirection = "DOWN";
	// World units per second; a tile is one unit.
	public float mMoveSpeed = 3.0f;

	public float mHP = 100f;
	public float mWP = 100f;

	private csPlayGameController mPlayController;
	private csGameInfoController mInfoController;
	private GameObject mMoveTargetTile = null;

	void Awake()
	{
		mPlayController = GetComponent<csPlayGameController>();
		mInfoController = GetComponent<csGameInfoController>();
	}

	void Start()
	{
		if(mCurrentPlayerTile == null) mCurrentPlayerTile = mPlayerStartTile;
		mCharacter.mTransform.position = mCurrentPlayerTile.transform.position;
	}

	void Update()
	{
		if(mMoveTargetTile != null)
		{
			Vector3 t_Position = Vector3.MoveTowards(mCharacter.mTransform.position, mMoveTargetTile.transform.position, mMoveSpeed * Time.deltaTime);
			mCharacter.mTransform.position = t_Position;
			if(t_Position == mMoveTargetTile.transform.position) ArriveTile();
			return;
		}

		if(mInputString == "Default") return;

		// The character always turns to the input, and steps only onto a walkable tile.
		mDirection = mInputString;
		csTileInfo t_NextTile = GetFacedTile();
		if(t_NextTile != null && t_NextTile.mEnableMove) mMoveTargetTile = t_NextTile.gameObject;
	}

	void ArriveTile()
	{
		GameObject t_LeftTile = mCurrentPlayerTile;
		mCurrentPlayerTile = mMoveTargetTile;
		mMoveTargetTile = null;

		foreach(csTileEventBase t_Event in t_LeftTile.GetComponents<csTileEventBase>())
		{
			t_Event.Listener("PlayerLeave");
		}

		if(!mCurrentPlayerTile.GetComponent<csTileInfo>().mHaveEvent) return;

		foreach(csTileEventBase t_Event in mCurrentPlayerTile.GetComponents<csTileEventBase>())
		{
			t_Event.PassTile();
		}
	}

	/// <summary>
	/// The tile next to the player's in the facing direction: RIGHT x+1, LEFT x-1, UP y-1, DOWN y+1.
	/// </summary>
	public csTileInfo GetFacedTile()
	{
		csTileInfo t_Tile = mCurrentPlayerTile.GetComponent<csTileInfo>();
		int t_X = t_Tile.mTileIndexX;
		int t_Y = t_Tile.mTileIndexY;

		if(mDirection == "RIGHT") t_X++;
		else if(mDirection == "LEFT") t_X--;
		else if(mDirection == "UP") t_Y--;
		else if(mDirection == "DOWN") t_Y++;

		return csTileInfo.GetTileInfo(t_X, t_Y);
	}

	public void CharacterAction()
	{
		csTileInfo t_Tile = GetFacedTile();
		if(t_Tile == null || !t_Tile.mHaveEvent) return;

		foreach(csTileEventBase t_Event in t_Tile.GetComponents<csTileEventBase>())
		{
			t_Event.Action();
		}
	}

	/// <summary>
	/// Uses the held item chosen in the inventory on the faced tile, then refreshes the B button.
	/// </summary>
	public void CharacterItemUse()
	{
		string t_ItemKey = mInfoController.GetStringData("CURRENT_SELECTED_PLAYER_ITEM");
		csTileInfo t_Tile = GetFacedTile();

		if(t_ItemKey != string.Empty && mInfoController.ItemCount(t_ItemKey) != "0" && t_Tile != null && t_Tile.mHaveEvent)
		{
			foreach(csTileEventBase t_Event in t_Tile.GetComponents<csTileEventBase>())
			{
				t_Event.ItemUse(t_ItemKey);
			}
		}

		mPlayController.mGamePadController.Refresh_Button_B();
	}

	public void SetDamage_HP(float _damage)
	{
		if(mHP <= 0f) return;

		mHP = Mathf.Max(0f, mHP - _damage);
		if(mHP <= 0f) mPlayController.ShowGameOverPanel();
	}

	public void SetDamage_WP(float _damage)
	{
		mWP = Mathf.Max(0f, mWP - _damage);
	}

	public void SetDamage_HP_WP(float _damageHp, float _damageWp)
	{
		SetDamage_HP(_damageHp);
		SetDamage_WP(_damageWp);
	}
}
