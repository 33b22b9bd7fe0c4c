/*
 * Follows csMonsterNav monsters tile by tile in a PlayScene. Blocked tiles are set through
 * mEnableMove, and monsters are spawned either by a trigger event or by MonsterAppear. The tests
 * check each path taken, that the monster stops when no path exists, and whether the player ends
 * up caught.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MonsterTests
{
	// The tiles the monster stood on, in order.
	static List<(int, int)> Follow(PlayScene _scene, csMonsterNav _nav, float _seconds, List<(int, int)> _tiles = null)
	{
		// The walk starts from the current tile unless an earlier list is passed to continue.
		List<(int, int)> t_Tiles = _tiles ?? new List<(int, int)> { (_nav.mCurrentTile.mTileIndexX, _nav.mCurrentTile.mTileIndexY) };
		// The loop runs _seconds × 30 single frames (1.5 s gives 45) and appends a tile only when
		// it differs from the last one.
		for(int i = 0; i < _seconds * 30f; i++)
		{
			_scene.Frames(1);
			(int, int) t_Tile = (_nav.mCurrentTile.mTileIndexX, _nav.mCurrentTile.mTileIndexY);
			if(t_Tiles[t_Tiles.Count - 1] != t_Tile) t_Tiles.Add(t_Tile);
		}
		return t_Tiles;
	}

	[Fact]
	public void TriggeredMonsterChasesAroundBlockedTilesAndCatchesThePlayer()
	{
		PlayScene t_Scene = new PlayScene();
		t_Scene.Tile(2, 0).mEnableMove = false;
		t_Scene.Tile(3, 0).mEnableMove = false;
		t_Scene.Info.SetStringData("EVENT_Armed", "Y");
		// Stepping on (1,0) fires the event, which is armed by EVENT_Armed. It spawns the monster
		// at (4,0), and the test checks this through EVENT_Room_1_25_MonsterAppear.
		t_Scene.AddEvent<csEventController_1_25_PassTileMonsterTrigger>(1, 0, e => { e.mEventKey = "EVENT_Trigger"; e.mActivateKey = "EVENT_Armed"; e.mMonsterCreateTile = t_Scene.Tile(4, 0); });
		t_Scene.Activate();

		t_Scene.Walk("PadRight");
		csMonsterNav t_Nav = Object.FindObjectsOfType<csMonsterNav>()[0];
		Assert.Equal("Y", t_Scene.Info.GetStringData("EVENT_Room_1_25_MonsterAppear"));
		List<(int, int)> t_Tiles = Follow(t_Scene, t_Nav, 1.5f);
		// Because (3,0) is blocked, the monster detours through row 1.
		Assert.Equal(new[] { (4, 0), (4, 1), (3, 1) }, t_Tiles);

		t_Scene.Walk("PadLeft");
		Follow(t_Scene, t_Nav, 4f, t_Tiles);
		// The full chase is seven tiles and ends on (0,0), where the player stands after walking
		// left, and the game ends.
		Assert.Equal(7, t_Tiles.Count);
		Assert.Equal((0, 0), t_Tiles[t_Tiles.Count - 1]);
		Assert.True(t_Scene.IsGameOver());
	}

	[Fact]
	public void MonsterFindsNoPathToAnEnclosedPlayer()
	{
		PlayScene t_Scene = new PlayScene();
		// With (1,0) and (0,1) blocked, the monster at (4,4) is expected never to leave its tile.
		t_Scene.Tile(1, 0).mEnableMove = false;
		t_Scene.Tile(0, 1).mEnableMove = false;
		t_Scene.Activate();

		t_Scene.Play.MonsterAppear("monster_head", t_Scene.Tile(4, 4), 10f, 1f);
		csMonsterNav t_Nav = Object.FindObjectsOfType<csMonsterNav>()[0];
		Assert.Equal(new[] { (4, 4) }, Follow(t_Scene, t_Nav, 2f));
		Assert.False(t_Scene.IsGameOver());

		// Blocked after the search: the monster stops before the tile instead of walking its old path.
		t_Scene.Tile(0, 1).mEnableMove = true;
		t_Scene.Play.MonsterAppear("monster_head", t_Scene.Tile(0, 4), 10f, 300f);
		t_Nav = Object.FindObjectsOfType<csMonsterNav>()[1];
		t_Scene.Frames(1);
		// This tile is blocked one frame after the spawn, so the monster halts on (0,2).
		t_Scene.Tile(0, 1).mEnableMove = false;
		Assert.Equal(new[] { (0, 4), (0, 3), (0, 2) }, Follow(t_Scene, t_Nav, 4f));
		Assert.False(t_Scene.IsGameOver());
	}

	[Fact]
	public void MonstersSearchingTheSameNodesKeepTheirOwnPaths()
	{
		PlayScene t_Scene = new PlayScene();
		t_Scene.Activate();

		t_Scene.Play.MonsterAppear("monster_head", t_Scene.Tile(4, 0), 10f, 90f);
		t_Scene.Play.MonsterAppear("monster_big_mouth", t_Scene.Tile(0, 4), 10f, 90f);
		csMonsterNav[] t_Navs = Object.FindObjectsOfType<csMonsterNav>();
		t_Scene.Seconds(1.1f);
		// Two monsters searching at once are each expected to be one tile from the player after
		// 1.1 s, at (1,0) and (0,1), each on its own side.
		Assert.Equal((1, 0), (t_Navs[0].mCurrentTile.mTileIndexX, t_Navs[0].mCurrentTile.mTileIndexY));
		Assert.Equal((0, 1), (t_Navs[1].mCurrentTile.mTileIndexX, t_Navs[1].mCurrentTile.mTileIndexY));
	}
}
