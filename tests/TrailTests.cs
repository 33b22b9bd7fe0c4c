/*
 * Drives monsters that follow or chase the player through a PlayScene. Each test moves the
 * character with pad walks and advances frames or seconds, then checks the monster's position,
 * whether its body is shown, its speed and the tags a Recorder receives. AddTrailer builds the
 * trailing monster the first two tests share, and mListener and mTag are set before Activate so
 * reports reach the Recorder.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TrailTests
{
	// A monster that trails the player, standing on the tile below the start tile.
	static T AddTrailer<T>(PlayScene _scene, Recorder _recorder) where T : csEventReceiver
	{
		GameObject t_Monster = _scene.Create("Trailer");
		t_Monster.transform.position = _scene.Tile(0, 1).transform.position;
		t_Monster.AddComponent<csMonsterDirection>();
		csMonsterNavAni t_Ani = t_Monster.AddComponent<csMonsterNavAni>();
		// The Animator sits on a child object named Body, and the tests read that child's
		// activeSelf to tell whether the monster is shown.
		t_Ani.mAnimator = _scene.Create("Body", t_Monster).AddComponent<Animator>();
		t_Ani.mSpeed = 5f;
		return t_Monster.AddComponent<T>();
	}

	static void WalkRight(PlayScene _scene, int _tiles)
	{
		for(int i = 0; i < _tiles; i++) _scene.Walk("PadRight");
		// The three-second wait lets the player and any trailer finish moving before positions are
		// read.
		_scene.Seconds(3f);
	}

	[Fact]
	public void ChildTrailsOneTileBehindAndReportsOnlyARealStepBack()
	{
		PlayScene t_Scene = new PlayScene();
		Recorder t_Recorder = t_Scene.Create("Listener").AddComponent<Recorder>();
		csMonsterChildCustom t_Child = AddTrailer<csMonsterChildCustom>(t_Scene, t_Recorder);
		t_Child.mStartTileInfo = t_Scene.Tile(0, 0);
		t_Child.mListener = t_Recorder;
		t_Child.mTag = "Caught";
		t_Scene.Activate();
		Assert.True(t_Child.mNavAni.mAnimator.gameObject.activeSelf);

		WalkRight(t_Scene, 3);
		// After three steps right the player has left (2,0), and the trailer stands on it without
		// having reported anything.
		Assert.Equal(new Vector3(2f, 0f, 0f), t_Child.transform.position);
		Assert.Empty(t_Recorder.Tags);

		// Turning back halfway through a step right: the player ends the step, then steps back.
		EngineLoop.SetTouches(new Touch { position = GameObject.Find("PadRight").transform.position, phase = TouchPhase.Stationary });
		t_Scene.Frames(3);
		t_Scene.Walk("PadLeft");
		Assert.Empty(t_Recorder.Tags);
		t_Scene.Walk("PadLeft");
		// Only the second left press sends the Caught tag.
		Assert.Equal(new[] { "Caught" }, t_Recorder.Tags);
	}

	[Fact]
	public void ShadowCrabWaitsForThePlayerToLeaveThenTrailsAndReportsOnce()
	{
		PlayScene t_Scene = new PlayScene();
		Recorder t_Recorder = t_Scene.Create("Listener").AddComponent<Recorder>();
		csMonsterShadowCrabCustom t_Crab = AddTrailer<csMonsterShadowCrabCustom>(t_Scene, t_Recorder);
		t_Crab.mListener = t_Recorder;
		t_Crab.mTag = "Caught";
		t_Scene.Activate();

		t_Scene.Seconds(1f);
		// While the player is still on the start tile, the crab's body stays hidden.
		Assert.False(t_Crab.mNavAni.mAnimator.gameObject.activeSelf);
		WalkRight(t_Scene, 1);
		Assert.True(t_Crab.mNavAni.mAnimator.gameObject.activeSelf);
		// A single step away both shows the crab and sends its one report.
		Assert.Equal(new[] { "Caught" }, t_Recorder.Tags);
		WalkRight(t_Scene, 2);
		Assert.Equal(new Vector3(2f, 0f, 0f), t_Crab.transform.position);
		// Two more steps bring the crab to (2,0), yet the tag count stays at one.
		Assert.Single(t_Recorder.Tags);
	}

	[Fact]
	public void BearSprintsAtTwiceItsBaseSpeedWithoutCompounding()
	{
		PlayScene t_Scene = new PlayScene();
		t_Scene.Activate();
		t_Scene.Play.MonsterAppear("monster_head", t_Scene.Tile(4, 4), 5f, 20f);
		csMonsterNav t_Nav = Object.FindObjectsOfType<csMonsterNav>()[0];
		t_Nav.gameObject.AddComponent<csMonsterBearCustom>();

		// Each distinct (speed, path offset) pair over 1200 frames is collected. The expected set
		// holds only the base pair passed to MonsterAppear, (5, 20), and its double, (10, 40), so
		// doubling an already doubled value to (20, 80) would fail the check.
		HashSet<(float, int)> t_Seen = new HashSet<(float, int)>();
		for(int i = 0; i < 40 * 30; i++)
		{
			t_Scene.Frames(1);
			t_Seen.Add((t_Nav.mSpeed, t_Nav.mFindPathOffset));
		}
		Assert.Equal(new HashSet<(float, int)> { (5f, 20), (10f, 40) }, t_Seen);
	}
}
