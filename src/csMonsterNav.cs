using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Chases the player over walkable tiles. Every mFindPathOffset frames it finds the shortest path
/// to the player's tile with A* on PathNode, and walks it a tile at a time; reaching the player's
/// tile ends the game.
/// </summary>
public class csMonsterNav : csEventReceiver {

	public float mSpeed = 5f;
	public int mFindPathOffset = 20;
	public csTileInfo mCurrentTile;
	public string mDirection = string.Empty;

	// Every monster searches the same nodes; each keeps its parents under its own key.
	private static Dictionary<GameObject, PathNode> mNodes = new Dictionary<GameObject, PathNode>();
	private static int mNavCount = 0;
	private static readonly int[,] mSteps = { { 1, 0 }, { -1, 0 }, { 0, 1 }, { 0, -1 } };

	private string mNavKey;
	private csMonsterNavAni mNavAni;
	private csPlayGameController mPlayController;
	private csCharacterController mCharController;

	// The player's node at the last search; the path runs back from it through this monster's parents.
	private PathNode mGoalNode = null;
	private csTileInfo mNextTile = null;
	private int mFrameCount = 0;
	private bool mIsCaught = false;

	void Start()
	{
		mNavKey = "MonsterNav" + (mNavCount++);
		mNavAni = GetComponent<csMonsterNavAni>();
		mPlayController = GameObject.Find("PlayGameController").GetComponent<csPlayGameController>();
		mCharController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
	}

	void Update()
	{
		if(mIsCaught) return;

		csTileInfo t_PlayerTile = mCharController.mCurrentPlayerTile.GetComponent<csTileInfo>();
		if(mNextTile == null && mCurrentTile == t_PlayerTile)
		{
			mIsCaught = true;
			mPlayController.ShowGameOverPanel();
			return;
		}

		if(mFrameCount % Mathf.Max(1, mFindPathOffset) == 0)
		{
			mGoalNode = FindPath(mNextTile != null ? mNextTile : mCurrentTile, t_PlayerTile) ? GetNode(t_PlayerTile) : null;
		}
		mFrameCount++;

		if(mNextTile != null) return;

		mNextTile = NextStep();
		if(mNextTile == null) return;

		mNavAni.mSpeed = mSpeed;
		mNavAni.MoveAndShowDirection(new Vector2(mNextTile.mTileIndexX, mNextTile.mTileIndexY), mDirection, this, "MOVEDONE");
		mDirection = string.Empty;
	}

	/// <summary>
	/// The tile after the current one on the last path found, or null when there is none or it was
	/// blocked since the search.
	/// </summary>
	csTileInfo NextStep()
	{
		PathNode t_Current = GetNode(mCurrentTile);
		for(PathNode t_Node = mGoalNode; t_Node != null; t_Node = t_Node.GetParentNodeForKey(mNavKey))
		{
			if(t_Node.GetParentNodeForKey(mNavKey) != t_Current) continue;
			csTileInfo t_Tile = t_Node.mGameObject.GetComponent<csTileInfo>();
			return t_Tile.mEnableMove ? t_Tile : null;
		}
		return null;
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "MOVEDONE")
		{
			mCurrentTile = mNextTile;
			mNextTile = null;
		}
	}

	static PathNode GetNode(csTileInfo _tile)
	{
		PathNode t_Node;
		if(!mNodes.TryGetValue(_tile.gameObject, out t_Node))
		{
			t_Node = new PathNode(_tile.gameObject);
			mNodes.Add(_tile.gameObject, t_Node);
		}
		return t_Node;
	}

	static float Estimate(PathNode _from, PathNode _to)
	{
		return Mathf.Abs(_from.pos.x - _to.pos.x) + Mathf.Abs(_from.pos.y - _to.pos.y);
	}

	/// <summary>
	/// A* from _start to _goal over walkable tiles; true when a path was found, its nodes then
	/// parented under this monster's key.
	/// </summary>
	public bool FindPath(csTileInfo _start, csTileInfo _goal)
	{
		PathNode t_Start = GetNode(_start);
		PathNode t_Goal = GetNode(_goal);
		t_Start.InitStartNode(mNavKey);

		// The tiles are looked up once for the whole search.
		Dictionary<(int, int), csTileInfo> t_Tiles = new Dictionary<(int, int), csTileInfo>();
		foreach(csTileInfo t_Tile in FindObjectsOfType<csTileInfo>()) t_Tiles.TryAdd((t_Tile.mTileIndexX, t_Tile.mTileIndexY), t_Tile);

		Dictionary<PathNode, float> t_Cost = new Dictionary<PathNode, float>();
		t_Cost[t_Start] = 0f;
		t_Start.estimatedCost = Estimate(t_Start, t_Goal);

		List<PathNode> t_Open = new List<PathNode>();
		HashSet<PathNode> t_Closed = new HashSet<PathNode>();
		t_Open.Add(t_Start);

		while(t_Open.Count > 0)
		{
			t_Open.Sort();
			PathNode t_Node = t_Open[0];
			t_Open.RemoveAt(0);

			if(t_Node == t_Goal) return true;
			t_Closed.Add(t_Node);

			for(int i = 0; i < 4; i++)
			{
				csTileInfo t_Tile;
				t_Tiles.TryGetValue(((int)t_Node.pos.x + mSteps[i, 0], (int)t_Node.pos.y + mSteps[i, 1]), out t_Tile);
				if(t_Tile == null || !t_Tile.mEnableMove) continue;

				PathNode t_Next = GetNode(t_Tile);
				float t_NewCost = t_Cost[t_Node] + t_Next.cost;
				if(t_Closed.Contains(t_Next) || (t_Cost.ContainsKey(t_Next) && t_Cost[t_Next] <= t_NewCost)) continue;

				t_Cost[t_Next] = t_NewCost;
				t_Next.SetParentContainer(mNavKey, t_Node);
				t_Next.estimatedCost = t_NewCost + Estimate(t_Next, t_Goal);
				if(!t_Open.Contains(t_Next)) t_Open.Add(t_Next);
			}
		}
		return false;
	}
}
