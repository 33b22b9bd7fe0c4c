/*
 * Checks the PlayScene's play controller: typed messages and their queue, speaker names, the
 * delayed game-over panel, screen shake and fades, illustrations, the sound option, a room map's
 * fade-in and the ending. Most tests share one listener Recorder made before activation. Timing is
 * checked by advancing frames or seconds and watching the tags the Recorder collects.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlayControllerTests
{
	static PlayScene NewScene(out Recorder _recorder)
	{
		PlayScene t_Scene = new PlayScene();
		_recorder = t_Scene.Create("Listener").AddComponent<Recorder>();
		t_Scene.Activate();
		return t_Scene;
	}

	[Fact]
	public void MessagesTypeInAndTapsFinishAndClose()
	{
		PlayScene t_Scene = NewScene(out Recorder t_Recorder);

		// Text types in one step per frame, with a colour tag as a single step. For example, after
		// 4 frames it shows H, i, space and then "[ff0000]".
		t_Scene.Play.ShowCenterMessageSingle("Hi [ff0000]red[-]", t_Recorder, "Read", "3");
		csCenterMessageController t_Message = t_Scene.Message();
		Assert.False(t_Message.mUiSpriteObject.activeSelf);
		t_Scene.Frames(1);
		Assert.Equal("H", t_Message.mMessageLabel.text);
		t_Scene.Frames(3);
		Assert.Equal("Hi [ff0000]", t_Message.mMessageLabel.text);

		// The first tap finishes the text, and the second closes the message and reports its tag.
		t_Scene.Tap();
		Assert.Equal("Hi [ff0000]red[-]", t_Message.mMessageLabel.text);
		t_Scene.Tap();
		Assert.Null(t_Scene.Message());
		Assert.Equal(new[] { "Read" }, t_Recorder.Tags);

		// With a 1 s delay, the test expects no message after 20 frames and an open one after 35.
		t_Scene.Play.ShowMessagePopup("First", t_Recorder, "Queue", 1f);
		t_Scene.Frames(20);
		Assert.Null(t_Scene.Message());
		t_Scene.Frames(15);
		t_Message = t_Scene.Message();
		Assert.True(t_Message.mUiSpriteObject.activeSelf);
		t_Message.ShowUserMessagePopup(new List<string> { "One", "Two" });
		// Each tap drops the front line, so "Two" moves to the front. The tap on the last line
		// closes the message and reports "Queue".
		t_Message.ShowAnimationReadyDone();
		t_Scene.Frames(5);
		t_Scene.Tap();
		Assert.Equal("Two", t_Message.mMessageContainer[0]);
		t_Scene.Frames(5);
		t_Scene.Tap();
		Assert.Null(t_Scene.Message());
		Assert.Equal("Queue", t_Recorder.Tags[1]);
	}

	[Fact]
	public void CharacterAndPhoneMessagesNameTheSpeaker()
	{
		PlayScene t_Scene = NewScene(out Recorder t_Recorder);

		t_Scene.Play.ShowCharacterMessagePopup("Who is there?", "sys_name_1", t_Recorder, "Said");
		// The speaker line is the string LO.SysString gives for the name key, then " : ", then the
		// text.
		Assert.Equal(LO.SysString("sys_name_1") + " : Who is there?", t_Scene.Message().mMessageContainer[0]);
		t_Scene.TapAll();
		Assert.Equal(new[] { "Said" }, t_Recorder.Tags);

		t_Scene.Play.SendCellphoneMessage("sys_name_10", "text_3_25_4");
		Assert.Equal(LO.SysString("sys_name_10") + " : " + LO.String("text_3_25_4"), t_Scene.Message().mMessageContainer[0]);
	}

	[Fact]
	public void GameOverPanelOpensAfterItsDelayWithThePadHidden()
	{
		PlayScene t_Scene = NewScene(out Recorder t_Recorder);

		t_Scene.Play.ShowMessagePopup("Still open");
		// The pad hides at once. The panel is expected after more than 25 frames and by 35.
		t_Scene.Play.ShowGameOverPanel(1f);
		Assert.False(t_Scene.Pad.mButtonListLeft.activeSelf);
		t_Scene.Frames(25);
		Assert.False(t_Scene.IsGameOver());
		t_Scene.Frames(10);
		Assert.True(t_Scene.IsGameOver());

		// The message open at the game over closes without giving the pad back.
		t_Scene.TapAll();
		t_Scene.Seconds(0.5f);
		Assert.Null(t_Scene.Message());
		Assert.False(t_Scene.Pad.mButtonListLeft.activeSelf);
	}

	[Fact]
	public void ScreenShakesFadesAndPlaysIllustrations()
	{
		PlayScene t_Scene = NewScene(out Recorder t_Recorder);
		Vector3 t_CameraPos = t_Scene.MainCamera.transform.position;

		t_Scene.Play.ShakeScreen(true);
		t_Scene.Frames(2);
		// The camera moves while shaking and returns exactly to its start after a second.
		Assert.NotEqual(t_CameraPos, t_Scene.MainCamera.transform.position);
		t_Scene.Seconds(1f);
		Assert.Equal(t_CameraPos, t_Scene.MainCamera.transform.position);

		t_Scene.Play.ScreenFadeOut(1f, t_Recorder, "FadeOutOver");
		t_Scene.Frames(15);
		Assert.Empty(t_Recorder.Tags);
		// Halfway through a 1 s fade, the alpha is expected between 0.3 and 0.7. The tag comes
		// only once the alpha is fully 1.
		Assert.InRange(t_Scene.Fade.mFadeSprite.color.a, 0.3f, 0.7f);
		t_Scene.Frames(20);
		Assert.Equal(new[] { "FadeOutOver" }, t_Recorder.Tags);
		Assert.Equal(1f, t_Scene.Fade.mFadeSprite.color.a);

		t_Scene.Fade.IllustFadeScaleAnimation("Game_Illustration_5_7", t_Recorder, "IllustOver");
		Assert.True(t_Scene.Fade.mIllustSprite.gameObject.activeSelf);
		t_Scene.Seconds(1.5f);
		// The illustration reports "SoundStart" within 1.5 s, then "IllustOver" within 2 s more,
		// and hides its sprite.
		Assert.Equal("SoundStart", t_Recorder.Tags[1]);
		Assert.Equal(2, t_Recorder.Tags.Count);
		t_Scene.Seconds(2f);
		Assert.Equal("IllustOver", t_Recorder.Tags[2]);
		Assert.False(t_Scene.Fade.mIllustSprite.gameObject.activeSelf);
	}

	[Fact]
	public void SoundOffOptionSilencesEffectsAndMusic()
	{
		PlayScene t_Scene = NewScene(out Recorder t_Recorder);
		// Stop and resume reset the static music state left by earlier tests.
		csBGMManager.CompusionStopBGM();
		csBGMManager.ResumePlay();

		t_Scene.Play.AudioPlayBGM("bgm_room");
		t_Scene.Play.AudioPlay("sound_a");
		Assert.True(AudioController.IsPlaying("sound_a") && AudioController.IsPlaying("bgm_room"));

		// ALL_SOUND_OFF "Y" takes effect on refresh. It stops the music and keeps new effects from
		// playing, and "N" restarts the music.
		t_Scene.Info.SetStringData("ALL_SOUND_OFF", "Y");
		t_Scene.Play.SoundOptionRefresh();
		t_Scene.Play.AudioPlay("sound_b");
		Assert.False(AudioController.IsPlaying("bgm_room"));
		Assert.False(AudioController.IsPlaying("sound_b"));

		t_Scene.Info.SetStringData("ALL_SOUND_OFF", "N");
		t_Scene.Play.SoundOptionRefresh();
		Assert.True(AudioController.IsPlaying("bgm_room"));
	}

	[Fact]
	public void RoomMapFadesInThenShowsThePadAndSendsTheEndingMonsterAway()
	{
		PlayScene t_Scene = new PlayScene();
		t_Scene.Activate();
		t_Scene.Play.MonsterAppear("monster_no_eye", t_Scene.Tile(4, 4), 5f, 20f);
		// The monster is spawned and the ending flag set before the map component exists. The
		// second Activate brings in the map.
		t_Scene.Info.SetStringData("EVENT_EndingMonsterAppear", "Y");
		t_Scene.Create("Map").AddComponent<csTileMapController_1_99>();
		t_Scene.Activate();

		Assert.False(t_Scene.Pad.mButtonListLeft.activeSelf);
		Assert.True(t_Scene.Fade.mFadeSprite.gameObject.activeSelf);
		t_Scene.Seconds(1.5f);
		Assert.False(t_Scene.Fade.mFadeSprite.gameObject.activeSelf);
		Assert.True(t_Scene.Pad.mButtonListLeft.activeSelf);
		// Within 1.5 s the map has faded in and shown the pad, reset the flag to "N" and removed
		// every monster.
		Assert.Equal("N", t_Scene.Info.GetStringData("EVENT_EndingMonsterAppear"));
		Assert.Empty(Object.FindObjectsOfType<csMonsterNav>());
	}

	[Fact]
	public void EndingHidesThePadAndShowsItsIllustration()
	{
		PlayScene t_Scene = new PlayScene();
		t_Scene.Activate();

		t_Scene.Play.ShowEnding("Ending_Astronaut");
		Assert.False(t_Scene.Pad.mButtonListLeft.activeSelf);
		Assert.True(t_Scene.Fade.mIllustSprite.gameObject.activeSelf);
		// The illustration sprite takes the ending key passed in as its name.
		Assert.Equal("Ending_Astronaut", t_Scene.Fade.mIllustSprite.spriteName);
	}
}
