// Recording, analytics, the trial, the debug helpers and the progress rules.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the services around play and the rules that store progress: Everyplay recording and
/// playback, analytics, the time-limited trial, and the debug helpers. It also covers LevelList
/// lookups and unlocking, PlayerPrefsX bools, and GamingNetworkHandler times, trophies and chapter
/// completion. Play() from Frame starts ch01.lv01 and returns the character, and Output collects
/// the logged text. Device state such as the operating system string, joysticks and held keys is
/// set directly before play.
/// </summary>
public class ServiceTests : Frame
{
	[Fact]
	public void APlayIsRecordedFromItsStartAndPlayedBackAfterItsEnd()
	{
		// API 19 is new enough for recording to start as soon as the level plays.
		SystemInfo.operatingSystem = "Android OS 4.4.2 / API-19 (KOT49H)";
		Everyplay.isRecording = false; Everyplay.hasRecording = false;
		Level.currentChapter = "ch01";
		Play();
		Assert.True(Everyplay.isRecording);
		Assert.True(Find("btnEveryplay").activeSelf);
		// Clicking while recording scales up the loading background. The results clip events then
		// stop recording, tag it with chapter and level, play it back and reset the scale.
		Find("btnEveryplay").SendMessage("OnClick");
		Assert.Equal(new Vector3(8, 8, 8), Find("bgEveryplayLoading").transform.localScale);
		foreach (string clipEvent in LevelScene.resultsClipEvents) Find("Results").SendMessage(clipEvent);
		Assert.False(Everyplay.isRecording);
		Assert.Equal(Vector3.zero, Find("bgEveryplayLoading").transform.localScale);
		Assert.Equal("ch01", Everyplay.metadata["chapter"]);
		Assert.Equal("ch01.lv01", Everyplay.metadata["level"]);
		Assert.Contains("Everyplay playing the last recording", Output);
		Assert.False(Common.playLastRecording);
		// With no recording running, a second click leaves the background hidden.
		Find("btnEveryplay").SendMessage("OnClick");
		Assert.Equal(Vector3.zero, Find("bgEveryplayLoading").transform.localScale);
	}

	[Theory]
	[InlineData("Android OS 4.1 / API-16 (JRO03C)", 16, false, true)]
	[InlineData("Android OS 4.0 / API-15 (IML74K)", 15, false, false)]
	[InlineData("iPhone OS 7.1", 0, false, false)]
	[InlineData("Android API-1", 0, false, false)]
	public void OldDevicesRecordNothingAndTheOldestHideTheButton(string os, int api, bool recorded, bool buttonShown)
	{
		SystemInfo.operatingSystem = os;
		Everyplay.isRecording = false;
		Assert.Equal(api, Helpers.getAndroidAPINumber());
		Play();
		Assert.Equal(recorded, Everyplay.isRecording);
		Assert.Equal(buttonShown, Find("EveryplayHolder/btnEveryplay") != null);
		Assert.Equal(buttonShown ? 0 : -75, Find("EveryplayHolder").transform.localPosition.x);
	}

	[Fact]
	public void AnalyticsLogScreensDeathsAndCompletionsWhenThereIsATracker()
	{
		GameObject character = Play(change: () => LevelScene.Obj("GAv3", null, typeof(GoogleAnalyticsV3)));
		Assert.Contains("Analytics screen ch01.lv01", Output);
		LevelScene.Obj("Menu", null, typeof(analytics3d)).GetComponent<analytics3d>().screenName = "Main Menu";
		Run(0.02f);
		Assert.Contains("Analytics session", Output);
		Assert.Contains("Analytics screen Main Menu", Output);
		// The death event is logged between 1.4 s and 1.6 s after killAndFade.
		character.GetComponent<CharacterSkin>().killAndFade("DeathObstacle");
		Run(1.4f);
		Assert.DoesNotContain("Analytics event Death", Output);
		Run(0.2f);
		Assert.Contains("Analytics event Death ch01.lv01", Output);
		while (!Level.isStarted) Run(0.02f);
		Input.SetKey(KeyCode.RightArrow, true);
		Run(3);
		Assert.Contains("Analytics event Level Complete ch01.lv01", Output);
	}

	[Fact]
	public void WithoutATrackerNothingIsLogged()
	{
		Play();
		LevelScene.Obj("Menu", null, typeof(analytics3d));
		Run(0.02f);
		Input.SetKey(KeyCode.RightArrow, true);
		Run(3);
		Assert.True(Level.isComplete);
		Assert.DoesNotContain("Analytics", Output);
	}

	[Fact]
	public void TheTrialQuitsOutsideItsDates()
	{
		// A trial with its default dates is already expired; the second one starts in the future
		// and also quits.
		LevelScene.Obj("Trial", null, typeof(TimeTrial));
		Run(0.02f);
		Assert.True(Host.quitRequested);
		Assert.Contains("Expired", Output);
		Host.quitRequested = false;
		TimeTrial notYet = LevelScene.Obj("Trial", null).AddComponent<TimeTrial>();
		notYet.yearOfTrial = 2100; notYet.yearOfExpiration = 2101;
		Run(0.02f);
		Assert.True(Host.quitRequested);
	}

	[Fact]
	public void DebugHelpersMoveToTheGoalShowTheGamepadAndSetThePhysicsRate()
	{
		Input.joystickNames = new[] { "Pad" };
		GameObject character = Play(change: () =>
		{
			LevelScene.Obj("DebugNext", null, typeof(btnDebugNextLevel));
			LevelScene.Obj("DebugLabel", null, typeof(UILabel), typeof(DebugControllerMain));
			LevelScene.Obj("Physics", null, typeof(testPhysics));
		});
		// One joystick name gives the label "1 True"; testPhysics sets both the frame rate and the
		// fixed step to 30 per second.
		Assert.Equal("1 True", Get<UILabel>("DebugLabel").text);
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Equal(1f / 30, Time.fixedDeltaTime);
		Find("DebugNext").SendMessage("OnClick");
		Assert.Equal(Find("Goal Area").transform.position, character.transform.position);
		Run(0.1f);
		Assert.True(Level.isComplete);
	}

	[Fact]
	public void LevelListFindsChaptersGoalsAndNextLevels()
	{
		Assert.Equal("ch-02", LevelList.getLevelChapter("ch-02.lv03"));
		Assert.Equal(69, LevelList.getLevelGoalTime("ch02.lv08"));
		Assert.Equal(35.5f, LevelList.getLevelGoalTime("ch-01", "ch-01.lv06"));
		Assert.Equal("ch01.lv04", LevelList.getNextLevel("ch01", "ch01.lv03"));
		Assert.True(LevelList.isLastLevel("ch03", "ch03.lv10"));
		Assert.False(LevelList.isLastLevel("ch03", "ch03.lv09"));
		Assert.Equal(10, LevelList.getChapterLength("ch04"));
		Assert.Null(LevelList.getBonusLevel("ch01", "ch01.lv02"));
		// An unknown chapter or a level outside its chapter throws InvalidOperationException,
		// while an unknown chapter key in the goal-time lookup throws KeyNotFoundException.
		Assert.Throws<InvalidOperationException>(() => LevelList.getLevelChapter("ch09.lv01"));
		Assert.Throws<InvalidOperationException>(() => LevelList.getLevelGoalTime("ch01", "ch02.lv01"));
		Assert.Throws<KeyNotFoundException>(() => LevelList.getLevelGoalTime("ch09", "ch09.lv01"));
		// After a chapter's last level the next level is LevelSelect.
		Assert.Equal("LevelSelect", LevelList.getNextLevel("ch01", "ch01.lv10"));
		Assert.Throws<InvalidOperationException>(() => LevelList.getBonusLevel("ch01", "ch09.lv01"));
		Assert.Contains("Not defined bonus level", Output);
		Host.LoadLevel("chB01.lv01");
		Assert.True(LevelList.isInBonusLevel());
	}

	[Fact]
	public void ChaptersUnlockInTheirOrder()
	{
		// Unlocking a chapter opens the next chapter's levels 01 to 09 but not 10. Unlocking ch-02
		// does not open ch03.
		LevelList.unlockLevels("ch01");
		Assert.True(LevelList.isLevelUnlocked("ch02", "09"));
		Assert.False(LevelList.isLevelUnlocked("ch02", "10"));
		LevelList.unlockLevels("ch03");
		foreach (string chapter in new[] { "ch-01", "ch-02", "ch-03" })
			Assert.True(LevelList.isLevelUnlocked(chapter, "10"));
		LevelList.unlockLevels("ch-02");
		Assert.False(LevelList.isLevelUnlocked("ch03", "01"));

		Level.currentChapter = "ch02";
		// The count follows Level.currentChapter's times: "ch01" turns true once ch02.lv09 is
		// timed. Forcing ch02.lv05 back to float.MaxValue makes it false again.
		for (int i = 1; i <= 8; i++) GamingNetworkHandler.setLevelTime(10, "ch02.lv0" + i);
		Assert.False(LevelList.firstNineLevelsBeat("ch01"));
		GamingNetworkHandler.setLevelTime(10, "ch02.lv09");
		Assert.True(LevelList.firstNineLevelsBeat("ch01"));
		GamingNetworkHandler.setLevelTime(float.MaxValue, "ch02.lv05", true);
		Assert.False(LevelList.firstNineLevelsBeat("ch02"));
	}

	[Fact]
	public void SavedBoolsReadTheirDefaultOnlyWhenMissing()
	{
		Assert.False(PlayerPrefsX.GetBool("missing"));
		Assert.True(PlayerPrefsX.GetBool("missing", true));
		// A stored int other than what SetBool writes, such as 2, reads false even when the
		// default is true.
		PlayerPrefs.SetInt("two", 2);
		Assert.False(PlayerPrefsX.GetBool("two", true));
		PlayerPrefsX.SetBool("set", true);
		Assert.True(PlayerPrefsX.GetBool("set", false));
	}

	[Fact]
	public void ProgressKeepsBestTimesTrophiesAndChapterCompletion()
	{
		Level.currentLevel = "ch02.lv03";
		// A slower time is ignored unless the third argument forces it. The chapter time then sums
		// 35 + 12.5 = 47.5.
		GamingNetworkHandler.setLevelTime(30);
		GamingNetworkHandler.setLevelTime(35);
		Assert.Equal(30, GamingNetworkHandler.getLevelTime("LevelTime_ch02.lv03"));
		GamingNetworkHandler.setLevelTime(35, "ch02.lv03", true);
		Assert.Equal(35, GamingNetworkHandler.getLevelTime("LevelTime_ch02.lv03"));
		GamingNetworkHandler.setLevelTime(12.5f, "ch02.lv04");
		Assert.Equal(47.5f, GamingNetworkHandler.getChapterTime("ch02"));

		GamingNetworkHandler.setUnharmTrophy(true);
		GamingNetworkHandler.setGatheringTrophy(true);
		Assert.True(PlayerPrefsX.GetBool("UnharmTrophy_ch02.lv03"));
		Assert.True(GamingNetworkHandler.getTrophy(TrophyType.GATHERING, "ch02.lv03"));
		Assert.False(GamingNetworkHandler.getTrophy(TrophyType.TIME, "ch02.lv03"));

		foreach (string level in LevelList.getChapterLevels("ch-03")) Level.setLevelCompleted(level, true);
		Assert.True(GamingNetworkHandler.getChapterComplete("ch-03"));
		Assert.False(GamingNetworkHandler.getChapterComplete("ch02"));

		// The reset clears trophies and completion and puts times back to float.MaxValue, so any
		// later time, such as 40, is stored.
		GamingNetworkHandler.resetAchievements();
		Assert.False(GamingNetworkHandler.getTrophy(TrophyType.UNHARM, "ch02.lv03"));
		Assert.Equal(float.MaxValue, GamingNetworkHandler.getLevelTime("LevelTime_ch02.lv03"));
		Assert.False(GamingNetworkHandler.getChapterComplete("ch-03"));
		GamingNetworkHandler.setLevelTime(40);
		Assert.Equal(40, GamingNetworkHandler.getLevelTime("LevelTime_ch02.lv03"));
	}
}
