// Finishing a level, the buttons after it, pause, the tutorial and runner levels.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The tests play levels through Frame's Play, advance them with Run and read objects back with
/// Find and Get; each wait counts from the step before it.
/// </summary>
public class FinishTests : Frame
{
	/// <summary>
	/// Holds the right arrow for at most 300 calls of Run(0.02f), stopping once Level.isComplete is
	/// true, then releases the key so it does not carry into later steps.
	/// </summary>
	static void RunToTheGoal()
	{
		Input.SetKey(KeyCode.RightArrow, true);
		for (int i = 0; i < 300 && !Level.isComplete; i++) Run(0.02f);
		Input.SetKey(KeyCode.RightArrow, false);
	}

	/// <summary>
	/// Follows a whole finish: the camera centres on the Goal Area, the character shrinks away, the
	/// time and all four trophies are saved, the game pauses on the results, and the results fill
	/// and glow.
	/// </summary>
	[Fact]
	public void TheGoalCompletesTheLevelSavesTrophiesAndShowsTheResults()
	{
		GameObject character = Play();
		RunToTheGoal();
		Assert.True(Level.isComplete);
		Assert.Equal(3, Player3D.orbsPickedup);
		CameraFollow follow = Find("Main Camera").GetComponent<CameraFollow>();
		Assert.True(follow.isCentered);
		Assert.Equal(Find("Goal Area"), follow.target);
		Run(1.1f);
		Assert.Equal(0, character.transform.localScale.x, 2);
		Assert.InRange(follow.transform.position.x, 125, 131);
		Assert.Equal(Player3D.finishTime, PlayerPrefs.GetFloat("LevelTime_ch01.lv01"));
		foreach (string trophy in new[] { TrophyType.TIME, TrophyType.GATHERING, TrophyType.UNHARM, TrophyType.PERFECT })
			Assert.True(GamingNetworkHandler.getTrophy(trophy, "ch01.lv01"));
		Assert.True(LevelList.isLevelUnlocked("ch01", "09"));
		Assert.False(LevelList.isLevelUnlocked("ch01", "10"));
		// One more second brings the results: the level counts as completed, the game is paused,
		// and the obtained-time label copies the timer.
		Run(1);
		Assert.True(Level.checkLevelCompleted("ch01.lv01"));
		Assert.True(Common.isPaused);
		Assert.Equal(Get<UILabel>("Timer").text, Get<UILabel>("LabelObtainedTime").text);
		Assert.False(Get<UISprite>("InnerCircleTime").enabled);
		// Each message in LevelScene.resultsClipEvents is sent to Results by hand, and from them
		// alone come the count of 3, the lit circles and trophy, the four sounds in order and the
		// selected btnNextLevel.
		foreach (string clipEvent in LevelScene.resultsClipEvents) Find("Results").SendMessage(clipEvent);
		Assert.Equal("3", Get<UILabel>("GatheringLabel").text);
		foreach (string lit in new[] { "InnerCircleTime", "InnerCircleOrbs", "InnerCircleLife", "PerfectTrophy" })
			Assert.True(Get<UISprite>(lit).enabled);
		Assert.Equal(new[] { "achievement1", "achievement2", "achievement3", "perfect" }, Find("Results").audio.played.Select(c => c.name));
		Assert.Equal(Find("btnNextLevel"), UICamera.selectedObject);
		Find("Results").SendMessage("resetGathering");
		Assert.Equal("0", Get<UILabel>("GatheringLabel").text);
		Run(0.5f);
		Assert.InRange(Get<UISprite>("InnerCircleOrbs").fillAmount, 0.3f, 0.45f);
		Assert.Equal(1, Get<UISprite>("InnerCircleOrbsGlow").alpha);
		// Once EndGameAnimationControl and the glow's UIWidgetColorWrapper are disabled, the
		// glow's alpha no longer stays at 1 and falls to between 0.1 and 0.5 within half a second.
		Find("Results").GetComponent<EndGameAnimationControl>().enabled = false;
		Get<UIWidgetColorWrapper>("InnerCircleOrbsGlow").enabled = false;
		Run(0.5f);
		Assert.InRange(Get<UISprite>("InnerCircleOrbsGlow").alpha, 0.1f, 0.5f);
	}

	[Fact]
	public void FinishingSlowOrHarmedWithholdsThoseTrophies()
	{
		Play("ch01.lv02");
		// A one second goal makes the timer run out before the goal is reached, which
		// isTimeOverActionExecuted shows.
		Get<UITimer>("Timer").timeGoal = 1;
		Player3D.isHarmed = true;
		// Orb 1 moved to x -200 lies off the run to the goal, so only 2 of the 3 orbs are
		// gathered.
		Find("Orb Parent 1").transform.position = new Vector3(-200, 0, 0);
		RunToTheGoal();
		Assert.True(Get<UITimer>("Timer").isTimeOverActionExecuted);
		foreach (string trophy in new[] { TrophyType.TIME, TrophyType.GATHERING, TrophyType.UNHARM, TrophyType.PERFECT })
			Assert.False(GamingNetworkHandler.getTrophy(trophy, "ch01.lv02"));
		Assert.False(LevelList.isLevelUnlocked("ch01", "02"));
		Run(2.1f);
		foreach (string clipEvent in LevelScene.resultsClipEvents) Find("Results").SendMessage(clipEvent);
		Assert.Equal("2", Get<UILabel>("GatheringLabel").text);
		foreach (string lit in new[] { "InnerCircleOrbs0.5", "InnerCircleLife0.5" })
			Assert.True(Get<UISprite>(lit).enabled);
		Assert.False(Get<UISprite>("PerfectTrophy").enabled);
		Assert.Equal(new[] { "failed", "failed", "failed", "notPerfect" }, Find("Results").audio.played.Select(c => c.name));
	}

	/// <summary>
	/// Sets the chapter from the level name, plays the level, clicks btnNextLevel at once without
	/// reaching the goal, waits 1.6 s unless told otherwise and returns the scene then loaded; the
	/// wait has to outlast LoadLevel, which only acts at the end of a frame.
	/// </summary>
	static string NextAfter(string level, float wait = 1.6f)
	{
		Level.currentChapter = LevelList.getLevelChapter(level);
		Play(level);
		Find("btnNextLevel").SendMessage("OnClick");
		Run(wait);
		return Application.loadedLevelName;
	}

	[Fact]
	public void NextLevelGoesOnThenToLevelSelectOrTheEnding()
	{
		Assert.Equal("ch01.lv02", NextAfter("ch01.lv01"));
		Assert.NotNull(Find("Character"));
		Assert.Equal("LevelSelect", NextAfter("ch02.lv09"));
		Assert.False(LevelSelect.isGoingToNextChapter);
		// Saving a time of 20 for ch02 levels 01 to 09 makes lv09 lead on to lv10 instead of
		// LevelSelect, and the ch-02 form of the name steps the same way.
		for (int i = 1; i <= 9; i++) GamingNetworkHandler.setLevelTime(20, "ch02.lv0" + i);
		Assert.Equal("ch02.lv10", NextAfter("ch02.lv09"));
		Assert.Equal("ch-02.lv10", NextAfter("ch-02.lv09"));
		Assert.Equal("LevelSelect", NextAfter("ch02.lv10"));
		Assert.True(LevelSelect.isGoingToNextChapter);
		Assert.Equal("ch03.lv10", NextAfter("ch03.lv10"));
		Run(3);
		Assert.Equal("Ending", Application.loadedLevelName);
	}

	[Fact]
	public void RestartLevelSelectAndTheDummyButtonAfterALevel()
	{
		GameObject character = Play();
		RunToTheGoal();
		Run(2.1f);
		Find("btnEndRestart").SendMessage("OnClick");
		Run(3.3f);
		Assert.Equal(Vector3.one, character.transform.localScale);
		Assert.Equal(LevelScene.orbPositions[0], Find("Orb Parent 1").transform.position);
		// Unpaused, a btnRestart click leaves the level started; made during the pause below, it
		// stops the level and unpauses, and 3.3 s later the same level runs again.
		Find("btnRestart").SendMessage("OnClick");
		Assert.True(Level.isStarted);
		Find("btnPlayPause").SendMessage("OnClick");
		character.transform.position = new Vector3(60, 0, 0);
		Find("btnRestart").SendMessage("OnClick");
		Assert.False(Level.isStarted);
		Assert.False(Common.isPaused);
		Run(3.3f);
		Assert.True(Level.isStarted);
		Assert.Equal("ch01.lv01", Application.loadedLevelName);

		// btnDummy forwards to btnLevelSelect: clicked unpaused it loads nothing, but clicked
		// during a pause it unpauses, turns off the character's collider and reaches LevelSelect
		// 1.6 s later.
		LevelScene.Obj("btnDummy", null, typeof(btnEndGameDummy)).GetComponent<btnEndGameDummy>().NextLevel = Find("btnLevelSelect");
		Find("btnDummy").SendMessage("OnClick");
		Run(1.6f);
		Assert.Equal("ch01.lv01", Application.loadedLevelName);
		Find("btnPlayPause").SendMessage("OnClick");
		Find("btnDummy").SendMessage("OnClick");
		Assert.False(Common.isPaused);
		Assert.False(character.collider.enabled);
		Run(1.6f);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}

	/// <summary>
	/// Pausing zeroes timeScale, lowers the music to 0.2, mutes the looping vent, shows the level
	/// label and swaps the button sprite; Escape undoes all of it, and a completed level cannot be
	/// paused.
	/// </summary>
	[Fact]
	public void PauseAndResumeByClickAndEscape()
	{
		GameObject music = null, vent = null;
		Play(change: () =>
		{
			music = LevelScene.Obj("Music", null, typeof(AudioSource));
			vent = LevelScene.Obj("Vent Sound", null, typeof(AudioSource), typeof(LoopableSoundEffect));
			vent.audio.clip = new AudioClip("vent", 10);
		});
		Find("btnPlayPause").SendMessage("OnClick");
		Run(0.02f);
		Assert.True(Common.isPaused);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0.2f, music.audio.volume);
		Assert.Equal(1, Get<UILabel>("CurrentLevel").alpha);
		Assert.Equal("btnPlay", Get<UISprite>("bgPlayPause").spriteName);
		Assert.True(vent.audio.mute);
		UICamera.selectedObject = null;
		Press(KeyCode.RightArrow);
		Assert.Equal(Find("ButtonDummy"), UICamera.selectedObject);
		Assert.DoesNotContain("no receiver", Output);
		float time = Get<UITimer>("Timer").currentTime;
		Run(0.5f);
		Assert.Equal(time, Get<UITimer>("Timer").currentTime);
		Press(KeyCode.Escape);
		Assert.False(Common.isPaused);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, music.audio.volume);
		Assert.Equal(0, Get<UILabel>("CurrentLevel").alpha);
		Assert.False(vent.audio.mute);
		Level.isComplete = true;
		Find("btnPlayPause").SendMessage("OnClick");
		Assert.False(Common.isPaused);
	}

	[Fact]
	public void TheTutorialShowsTheHintsForTheKeyboard()
	{
		GameObject character = Play();
		Assert.Equal(1, Get<UISprite>("hud_tut_window").alpha);
		Assert.Equal(1, Get<UISprite>("hud_tut_key").alpha);
		Assert.True(Find("tut_key_parent").animation.IsPlaying("hud_tut_key"));
		// The key hint hides with the character at x 20 and shows again at x 40, each read one
		// 0.04 s run after the move.
		character.transform.position = new Vector3(20, 0, 0);
		Run(0.04f);
		Assert.Equal(0, Get<UISprite>("hud_tut_key").alpha);
		character.transform.position = new Vector3(40, 0, 0);
		Run(0.04f);
		Assert.Equal(1, Get<UISprite>("hud_tut_key").alpha);
	}

	/// <summary>Plays a level and walks the character out of its first hint zone and back in.</summary>
	static void PlayAndEnterTheFirstHint(string level = "ch01.lv01")
	{
		GameObject character = Play(level);
		character.transform.position = new Vector3(-100, 0, 0);
		Run(0.04f);
		character.transform.position = Vector3.zero;
		Run(0.04f);
	}

	/// <summary>
	/// The hints follow the controls: on-screen squares with touch controls, the tilt device when
	/// touch is off but an accelerometer is reported, the gamepad once a joystick is named, and
	/// ch01.lv03 has no tutorial objects at all.
	/// </summary>
	[Fact]
	public void TheTutorialShowsTheHintsForTheInputInUse()
	{
		SystemInfo.supportsAccelerometer = true;
		PlayerPrefsX.SetBool("isTouchControlsEnabled", true);
		PlayAndEnterTheFirstHint("ch01.lv02");
		Assert.Equal(1, Get<UISprite>("bgRightSquare").alpha);
		Assert.True(Find("bgRightSquare").animation.IsPlaying("OnScreenMoveButtonsSquare"));
		Assert.Equal(0, Get<UISprite>("hud_tut_device").alpha);
		Run(0.5f);
		Player3D.instance.transform.position = new Vector3(40, 0, 0);
		Run(0.04f);
		Assert.Equal(1, Get<UISprite>("bgUpSquare").alpha);

		PlayerPrefsX.SetBool("isTouchControlsEnabled", false);
		PlayAndEnterTheFirstHint();
		Assert.Equal(1, Get<UISprite>("hud_tut_device").alpha);
		Assert.True(Find("hud_tut_device").animation.IsPlaying("hud_tut_device_tilt_right"));
		Find("hud_tut_device").SendMessage("enablePressLeft");
		Run(0.02f);
		Assert.Equal("hud_tut_deviceL", Get<UISprite>("hud_tut_device").spriteName);
		Find("hud_tut_device").SendMessage("disableAll");
		Run(0.02f);
		Assert.Equal("hud_tut_device", Get<UISprite>("hud_tut_device").spriteName);
		// The jump hint, played, stopped and played again, runs at speed 1.25 until
		// hideTiltTutorial sets it back to 1.
		Animation jumpHint = Find("bgJumpAnimation").animation;
		jumpHint.Play("bgJumpAnimation");
		Run(0.1f);
		jumpHint.Stop();
		Run(0.02f);
		jumpHint.Play("bgJumpAnimation");
		Run(0.02f);
		Assert.Equal(1.25f, jumpHint["bgJumpAnimation"].speed);
		Find("Tutorial TiltRight").GetComponent<Tutorial>().hideTiltTutorial();
		Assert.Equal(1, jumpHint["bgJumpAnimation"].speed);

		Input.joystickNames = new[] { "Gamepad" };
		PlayAndEnterTheFirstHint();
		Assert.Equal(1, Get<UISprite>("hud_tut_gamepad_bg").alpha);
		Assert.True(Find("hud_tut_gamepad_joystick").animation.IsPlaying("tutorial_gamepad"));

		Play("ch01.lv03");
		Assert.Null(Find("TutorialUI"));
		Assert.Null(Find("hud_tut_window"));
	}

	[Fact]
	public void RunnerLevelsRunByThemselvesAndRestartOnJump()
	{
		GameObject obstacle = null;
		GameObject character = Play("ch04.lv01", () =>
		{
			Find("Character").GetComponent<InputHandler>().runnerMode = true;
			LevelScene.Obj("TimeHighscore", null, typeof(UILabel), typeof(RunnerTimeHighscore));
			LevelScene.Obj("EndGamePanelCenter", null, typeof(UIPanel)).GetComponent<UIPanel>().alpha = 0;
			LevelScene.Obj("Restart Runner", null, typeof(btnRestartRunner));
			obstacle = LevelScene.Obj("Block", null, typeof(RunnerObstacleManager));
			obstacle.tag = "DeathObstacle";
			obstacle.layer = 9;
			obstacle.AddComponent<SphereCollider>().radius = 3;
			obstacle.transform.position = new Vector3(-70, 0, 0);
			RunnerObstacleManager manager = obstacle.GetComponent<RunnerObstacleManager>();
			manager.recycleOffset = 40; manager.yPositions = new[] { -20f };
		});
		PlayerPrefs.SetFloat("timeHighscore", 0.1f);
		Assert.Equal("00.00", Get<UILabel>("TimeHighscore").text);
		// RunnerObstacleManager has already moved the obstacle from x -70 to within recycleOffset
		// 40 of the character and onto its only y position, -20.
		Assert.InRange(obstacle.transform.position.x, character.transform.position.x - 40, character.transform.position.x + 40);
		Assert.Equal(-20, obstacle.transform.position.y);
		// Zero gravity keeps the character level while it runs into the obstacle placed 30 ahead,
		// and the loop allows up to 200 steps of 0.02 s for the death.
		Physics.gravity = Vector3.zero;
		obstacle.transform.position = character.transform.position + new Vector3(30, 0, 0);
		for (int i = 0; i < 200 && !Player3D.isDead; i++) Run(0.02f);
		Assert.True(Player3D.isDead);
		Assert.True(character.transform.position.x > 5);
		Assert.Equal(Get<UITimer>("Timer").currentTime, PlayerPrefs.GetFloat("timeHighscore"));
		Assert.Equal(Get<UILabel>("Timer").text, Get<UILabel>("TimeHighscore").text);
		Assert.Equal(1, Get<UIPanel>("EndGamePanelCenter").alpha);
		Assert.True(Find("btnEndRestart").collider.enabled);
		// With the obstacle out of the way, holding jump restarts: the level is still started
		// after 0.5 s, stopped 0.3 s later, and running again with the character alive after 3.3
		// s.
		obstacle.transform.position = new Vector3(500, 0, 0);
		Input.SetKey(KeyCode.UpArrow, true);
		Run(0.5f);
		Assert.True(Level.isStarted);
		Run(0.3f);
		Assert.False(Level.isStarted);
		Input.SetKey(KeyCode.UpArrow, false);
		Run(3.3f);
		Assert.False(Player3D.isDead);
		Assert.True(Level.isStarted);
	}
}
