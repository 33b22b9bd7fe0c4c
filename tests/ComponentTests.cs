/*
 * Drives single components through a PlayScene and checks what they show and report. Each test
 * creates the objects it needs, wires their fields by hand, activates the scene and then advances
 * it with Frames or Seconds before asserting. The assertions cover label text, object activity,
 * playback through AudioController.IsPlaying, and the tags a Recorder collects when a component
 * calls back. The background music manager is static, so a test that plays music calls
 * csBGMManager.ResumePlay first, because an earlier test may have left it paused.
 */
using UnityEngine;
using Xunit;

public class ComponentTests
{
	[Fact]
	public void BackgroundMusicPlaysPausesResumesAndStops()
	{
		new PlayScene();
		csBGMManager.ResumePlay();
		csBGMManager.PlayBGM("bgm_a");
		// The same key is requested twice. The test expects it still to be playing afterwards, so
		// a repeated request for the current track must not stop it.
		csBGMManager.PlayBGM("bgm_a");
		Assert.True(AudioController.IsPlaying("bgm_a"));

		// Pausing silences the track but keeps its key, and that key is what lets ResumePlay
		// restart the same music.
		csBGMManager.PauseTimer();
		Assert.False(AudioController.IsPlaying("bgm_a"));
		Assert.Equal("bgm_a", csBGMManager.GetCurrentBgmKey());

		csBGMManager.ResumePlay();
		Assert.True(AudioController.IsPlaying("bgm_a"));

		csBGMManager.CompusionStopBGM();
		Assert.False(AudioController.IsPlaying("bgm_a"));
		// A forced stop clears the current key to an empty string. A pause does not clear it.
		Assert.Equal(string.Empty, csBGMManager.GetCurrentBgmKey());
	}

	[Fact]
	public void CountdownShowsCountsDownAndReportsAtZero()
	{
		// The countdown's own music key. ShowTimer is expected to start it, and running out is
		// expected to stop it.
		const string Bgm = "BGM_Pal_Sample_Artist_Deadly_Grasp";
		PlayScene t_Scene = new PlayScene();
		GameObject t_Object = t_Scene.Create("Timer");
		csFloatTimer t_Timer = t_Object.AddComponent<csFloatTimer>();
		t_Timer.mCountLabel = t_Object.AddComponent<UILabel>();
		Recorder t_Recorder = t_Scene.Create("Listener").AddComponent<Recorder>();
		t_Scene.Activate();
		csBGMManager.ResumePlay();

		t_Timer.ShowTimer(90.5f, t_Recorder, "TimeOver");
		// The display is minutes, seconds and hundredths. For example, 90.5 s becomes 01 min, 30 s
		// and 50 hundredths.
		Assert.Equal("01:30:50", t_Timer.mCountLabel.text);
		Assert.True(AudioController.IsPlaying(Bgm));
		t_Scene.Seconds(1f);
		// After one simulated second, about 89.5 s should remain. The range leaves room for
		// per-frame time steps.
		Assert.InRange(t_Timer.GetCurrentCount(), 89.4f, 89.6f);

		// Only 0.5 s is left, so the timer runs out within the next second. It then hides its
		// object, stops the music and sends its tag once.
		t_Timer.ShowTimer(0.5f, t_Recorder, "TimeOver");
		t_Scene.Seconds(1f);
		Assert.False(t_Object.activeSelf);
		Assert.False(AudioController.IsPlaying(Bgm));
		Assert.Equal(new[] { "TimeOver" }, t_Recorder.Tags);

		// No time is advanced before the check, so resuming an expired timer is expected to report
		// the new tag at once.
		t_Timer.ResumeTimer(t_Recorder, "Again");
		Assert.Equal("Again", t_Recorder.Tags[1]);

		t_Timer.ShowTimer(5f, t_Recorder, "Closed");
		// Closing before the count ends means the later 6 s pass without a "Closed" tag, and the
		// tag count stays at 2.
		t_Timer.TimerClose();
		t_Scene.Seconds(6f);
		Assert.False(t_Object.activeSelf);
		Assert.Equal(2, t_Recorder.Tags.Count);
	}

	[Fact]
	public void HeldTouchReportsOnceAndMovingTouchDoesNot()
	{
		PlayScene t_Scene = new PlayScene();
		GameObject t_Object = t_Scene.Create("TouchCover");
		csDummyTouchListener t_Touch = t_Object.AddComponent<csDummyTouchListener>();
		t_Touch.mObj = t_Scene.Create("Cover", t_Object);
		Recorder t_Recorder = t_Scene.Create("Listener").AddComponent<Recorder>();
		t_Scene.Activate();

		t_Touch.SetDummyTouchListener(t_Recorder, "Touched");
		// A moving touch held for three frames must neither report nor hide the cover.
		EngineLoop.SetTouches(new Touch { phase = TouchPhase.Moved });
		t_Scene.Frames(3);
		Assert.Empty(t_Recorder.Tags);
		Assert.True(t_Touch.mObj.activeSelf);

		// A stationary touch does report, exactly once, and hides mObj.
		EngineLoop.SetTouches(new Touch { phase = TouchPhase.Stationary });
		t_Scene.Frames(3);
		Assert.Equal(new[] { "Touched" }, t_Recorder.Tags);
		Assert.False(t_Touch.mObj.activeSelf);
	}

	[Fact]
	public void OperatorPickerHandsItsTwoPicksToItsListenerAndGivesThePadBack()
	{
		PlayScene t_Scene = new PlayScene();
		GameObject t_Object = t_Scene.Create("Picker");
		csMukJJIBBaController t_Picker = t_Object.AddComponent<csMukJJIBBaController>();
		t_Picker.mDescLabel = t_Scene.Create("Desc", t_Object).AddComponent<UILabel>();
		t_Picker.mResultLabel1 = t_Scene.Create("Result1", t_Object).AddComponent<UILabel>();
		t_Picker.mResultLabel2 = t_Scene.Create("Result2", t_Object).AddComponent<UILabel>();
		t_Picker.mButtonPlus = t_Scene.Create("Plus", t_Object).AddComponent<UILabel>();
		t_Picker.mButtonMinus = t_Scene.Create("Minus", t_Object).AddComponent<UILabel>();
		t_Picker.mButtonMulti = t_Scene.Create("Multi", t_Object).AddComponent<UILabel>();
		t_Picker.mButtonDivision = t_Scene.Create("Division", t_Object).AddComponent<UILabel>();
		Recorder t_Recorder = t_Scene.Create("Listener").AddComponent<Recorder>();
		t_Scene.Activate();

		// With false the buttons show "??". With true they show the operator signs.
		t_Picker.ShowMukjjibbaController(false, t_Recorder);
		Assert.Equal("??", t_Picker.mButtonPlus.text);
		t_Picker.ShowMukjjibbaController(true, t_Recorder);
		Assert.Equal("+", t_Picker.mButtonPlus.text);
		t_Picker.ButtonActionPlus();
		t_Picker.ButtonActionDivision();
		// Only the first two picks are kept, so the third (minus) is ignored and the labels read
		// "+" and "÷".
		t_Picker.ButtonActionMinus();
		Assert.Equal("+", t_Picker.mResultLabel1.text);
		Assert.Equal("÷", t_Picker.mResultLabel2.text);
		t_Picker.ButtonActionClear();
		Assert.Equal(string.Empty, t_Picker.mResultLabel1.text + t_Picker.mResultLabel2.text);
		t_Picker.ButtonActionMulti();
		t_Picker.ButtonActionPlus();

		// The pad is hidden first, so the test can check that Enter and, later, Close bring its
		// button lists back after half a second.
		t_Scene.Play.HideKeyPad();
		t_Picker.ButtonActionEnter();
		Assert.Equal(new[] { "MukJJIBBaResult" }, t_Recorder.Tags);
		// The listener receives both picks in Info under FIRST and SECOND. After the clear they
		// are multi and plus, joined as "×+".
		Assert.Equal("×+", t_Recorder.Info["FIRST"] + t_Recorder.Info["SECOND"]);
		t_Scene.Seconds(0.5f);
		Assert.False(t_Object.activeSelf);
		Assert.True(t_Scene.Pad.mButtonListLeft.activeSelf);

		// A null listener is allowed. The Close path still hides the picker and gives the pad
		// back.
		t_Picker.ShowMukjjibbaController(true, null);
		t_Scene.Play.HideKeyPad();
		t_Picker.ButtonActionClose();
		t_Scene.Seconds(0.5f);
		Assert.False(t_Object.activeSelf);
		Assert.True(t_Scene.Pad.mButtonListLeft.activeSelf);
	}

	[Fact]
	public void FrameAnimationRunsForwardReverseAndLooped()
	{
		PlayScene t_Scene = new PlayScene();
		GameObject t_Object = t_Scene.Create("RedHand");
		t_Object.AddComponent<SpriteRenderer>();
		csAnimationObject t_Animation = t_Object.AddComponent<csAnimationObject>();
		// Frame names are mObjectName plus a two-digit index, so four sprites give red_hand_00 to
		// red_hand_03.
		t_Animation.mObjectName = "red_hand";
		t_Animation.mSpriteCount = 4;
		Recorder t_Recorder = t_Scene.Create("Listener").AddComponent<Recorder>();
		t_Scene.Activate();

		// The two flags select the reverse and looped runs, as the later calls and tags show. A
		// forward run should be on frame 01 after four frames and end on frame 03 with its tag.
		t_Animation.Start_Animation(0.3f, false, false, t_Recorder, "Forward");
		t_Scene.Frames(4);
		Assert.Equal("red_hand_01", t_Animation.mSpriteRenderer.sprite.name);
		t_Scene.Seconds(1f);
		Assert.Equal("red_hand_03", t_Animation.mSpriteRenderer.sprite.name);
		Assert.Equal(new[] { "Forward" }, t_Recorder.Tags);

		t_Animation.Start_Animation(0.3f, true, false, t_Recorder, "Reverse");
		t_Scene.Seconds(1f);
		// A reverse run is expected to end on the first frame.
		Assert.Equal("red_hand_00", t_Animation.mSpriteRenderer.sprite.name);
		Assert.Equal("Reverse", t_Recorder.Tags[1]);

		t_Animation.Start_Animation(0.3f, false, true, t_Recorder, "Loop");
		System.Collections.Generic.HashSet<string> t_Shown = new System.Collections.Generic.HashSet<string>();
		for(int i = 0; i < 60; i++)
		{
			t_Scene.Frames(1);
			t_Shown.Add(t_Animation.mSpriteRenderer.sprite.name);
		}
		// Over 60 frames a looped run shows all four frames and never reports, so the tag count
		// stays at 2.
		Assert.Equal(4, t_Shown.Count);
		Assert.Equal(2, t_Recorder.Tags.Count);
	}

	[Fact]
	public void NightAndDayMaskGrowsFromZeroToMaxScale()
	{
		// The mask is built straight on a cleared scene and stepped with explicit times rather
		// than through a PlayScene.
		EngineLoop.ClearScene();
		NightAndDayMaskAnimator t_Mask = new GameObject("Mask").AddComponent<NightAndDayMaskAnimator>();
		// With speed π and maxScale 2, the test expects a scale of 0 at time 0 and the full 2 at
		// time 1.
		t_Mask.speed = Mathf.PI;
		t_Mask.maxScale = 2f;

		EngineLoop.RunFrame(0f);
		Assert.Equal(0f, t_Mask.transform.localScale.x, 3);
		EngineLoop.RunFrame(1f);
		Assert.Equal(2f, t_Mask.transform.localScale.x, 3);
	}

	[Fact]
	public void PadDirectsTheCharacterAndShowsAndHidesItsButtons()
	{
		PlayScene t_Scene = new PlayScene();
		t_Scene.Activate();
		csGameJoyPadController t_Pad = t_Scene.Pad;

		// A press at the right button's position points the character RIGHT and dims that button's
		// red channel to 0.8, while the left button stays at 1.
		EngineLoop.SetTouches(new Touch { position = GameObject.Find("PadRight").transform.position, phase = TouchPhase.Began });
		t_Scene.Frames(1);
		Assert.Equal("RIGHT", t_Scene.Character.mInputString);
		Assert.Equal(0.8f, t_Pad.mBtn_Right.color.r);
		Assert.Equal(1f, t_Pad.mBtn_Left.color.r);

		// With no touches, the input returns to "Default" and the button colour is restored.
		EngineLoop.ClearTouches();
		t_Scene.Frames(1);
		Assert.Equal("Default", t_Scene.Character.mInputString);
		Assert.Equal(1f, t_Pad.mBtn_Right.color.r);

		// Showing right after hiding is delayed. The lists are still off after 3 frames and on
		// after 7.
		t_Pad.HideKeyPad();
		t_Pad.ShowKeyPad();
		t_Scene.Frames(3);
		Assert.False(t_Pad.mButtonListLeft.activeSelf);
		t_Scene.Frames(4);
		Assert.True(t_Pad.mButtonListLeft.activeSelf && t_Pad.mButtonListRight.activeSelf);

		// When Hide follows Show, the lists stay hidden.
		t_Pad.ShowKeyPad();
		t_Pad.HideKeyPad();
		t_Scene.Seconds(1f);
		Assert.False(t_Pad.mButtonListLeft.activeSelf);

		// While pad control is disabled, ShowKeyPad must not bring the lists back.
		t_Pad.CompusionPadControlEnable(false);
		t_Pad.ShowKeyPad();
		t_Scene.Seconds(1f);
		Assert.False(t_Pad.mButtonListLeft.activeSelf);
	}
}
