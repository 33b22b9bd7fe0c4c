using UnityEngine;

/// <summary>
/// One tile of the room grid. A tile's events sit on the tile's own object.
/// </summary>
public class csTileInfo : MonoBehaviour {

	public int mTileIndexX = 0;
	public int mTileIndexY = 0;
	public bool mEnableMove = true;
	public bool mHaveEvent = false;

	/// <summary>
	/// The active tile with these indices, or null off the grid.
	/// </summary>
	public static csTileInfo GetTileInfo(int _indexX, int _indexY)
	{
		foreach(csTileInfo t_Tile in FindObjectsOfType<csTileInfo>())
		{
			if(t_Tile.mTileIndexX == _indexX && t_Tile.mTileIndexY == _indexY) return t_Tile;
		}
		return null;
	}
}
