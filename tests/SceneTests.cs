// The intro, the controller choice, level select and the ending.
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

/// <summary>
/// Drives the intro, controller choice, level select and ending scenes through the Frame harness.
/// Each test builds a scene's objects in the callback passed to Load, moves simulated time forward
/// with Run, and fires scene events by name with SendMessage. It then checks positions, saved prefs
/// and which level is loaded. Progress such as times, completions and trophies is written through
/// the game's own save helpers before Load, so the scene is built against that state.
/// BuildLevelSelect and Beat are shared by the level-select tests.
/// </summary>
public class SceneTests : Frame
{
	[Fact]
	public void TheIntroPlaysAndItsEndLoadsTheControllerChoiceOnceAllowed()
	{
		GameObject camera = null, character = null, eyes = null;
		// The builder is handed a scene name and returns early for any other scene, so scenes
		// loaded later by the intro get none of these objects.
		Load("Intro", s =>
		{
			if (s != "Intro") return;
			character = LevelScene.Obj("Character", null, typeof(TrailRenderer));
			character.transform.position = new Vector3(10, 5, 0);
			GameObject goal = LevelScene.Obj("Goal", null);
			goal.transform.position = new Vector3(200, 50, 0);
			GameObject background = LevelScene.Obj("CharacterBackground", null, typeof(MeshRenderer), typeof(TrailRenderer));
			eyes = LevelScene.Obj("Eyes", null);
			camera = LevelScene.Obj("Camera", null, typeof(IntroCameraFollow), typeof(CameraIntro));
			camera.GetComponent<IntroCameraFollow>().target = character;
			CameraIntro intro = camera.GetComponent<CameraIntro>();
			// Worked timing: after Run(1.2) the elapsed 1.2 s is past timeTargetGoalArea 1, so the
			// follow target is Goal. After Run(2) the elapsed 3.2 s is past timeSmoothFollowFalse
			// 3, so the camera sits on the character at (10, 5) with z equal to zDistance3, -90.
			intro.goalArea = goal; intro.character = character; intro.timeTargetGoalArea = 1; intro.timeTargetCharacter = 2; intro.timeSmoothFollowFalse = 3; intro.zDistance3 = -90;
			GameObject events = LevelScene.Obj("Intro Events", null, typeof(AudioSource), typeof(IntroSounds), typeof(IntroEyes), typeof(IntroHurt), typeof(IntroEnding), typeof(LoadScene), typeof(IntroFader));
			events.GetComponent<IntroSounds>().hurtSound = new AudioClip("hurt", 0.5f);
			events.GetComponent<IntroEyes>().eyesParent = eyes;
			events.GetComponent<IntroHurt>().hurtPSPrefab = Host.Asset("Hurt");
			events.GetComponent<IntroHurt>().hurtPosition = character;
			IntroEnding ending = events.GetComponent<IntroEnding>();
			ending.Character = character; ending.CharacterBackground = background; ending.CharacterEyesParent = eyes;
			LevelScene.Obj("IntroMusic", null, typeof(AudioSource)).audio.volume = 1;
			LevelScene.Obj("Skip", null, typeof(IntroSkipButton));
		});
		GameObject events2 = Find("Intro Events");
		Assert.Equal(new Vector3(960, 640, 0), events2.transform.localScale);
		Run(1.2f);
		Assert.Equal(Find("Goal"), camera.GetComponent<IntroCameraFollow>().target);
		Assert.True(camera.transform.position.x > 10);
		Run(2);
		Assert.Equal(new Vector3(10, 5, -90), camera.transform.position);

		// The animation event names are sent in scene order. Run(0.02) lets a frame pass so the
		// Hurt prefab clone, the white fade, the eyes offset and the single hurt clip can be
		// checked together.
		events2.SendMessage("hurtEvent");
		events2.SendMessage("hurt");
		events2.SendMessage("playHurtSound");
		Run(0.02f);
		Assert.NotNull(Find("Hurt(Clone)"));
		Assert.Equal(Color.white, CameraFade.screenOverlayColor);
		Assert.Equal(1.3f, eyes.transform.localPosition.z);
		Assert.Equal("hurt", events2.audio.played.Single().name);
		// Over the following second the eyes return to z 0 (to one decimal place), the character's
		// x scale reaches 0 and the background renderer is switched off.
		events2.SendMessage("orbPickup");
		events2.SendMessage("introScaleCharacter");
		Run(1);
		Assert.Equal(0, eyes.transform.localPosition.z, 1);
		Assert.Equal(0, character.transform.localScale.x);
		Assert.False(Find("CharacterBackground").renderer.enabled);

		// Skip and introEnd both arrive before setCanChangeSceneTrue. The scene stays on Intro,
		// but WatchedIntro is already saved as 1.
		Find("Skip").SendMessage("OnClick");
		events2.SendMessage("introEnd");
		Run(1);
		Assert.Equal("Intro", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("WatchedIntro"));
		// Once scene changes are allowed, Skip fades the music below 0.6 within 0.2 s and the
		// controller choice is loaded by 0.6 s.
		events2.SendMessage("setCanChangeSceneTrue");
		Find("Skip").SendMessage("OnClick");
		Run(0.2f);
		Assert.True(Find("IntroMusic").audio.volume < 0.6f);
		Run(0.4f);
		Assert.Equal("ControllerTypeMobile", Application.loadedLevelName);
	}

	[Fact]
	public void TheControllerChoiceIsSavedAndTheFirstLevelLoads()
	{
		Load("ControllerTypeMobile", s =>
		{
			if (s != "ControllerTypeMobile") return;
			LevelScene.Obj("Scene", null, typeof(ControllerTypeScene));
			LevelScene.Obj("Tilt", null, typeof(ChooseControllerType));
			// Tilt keeps the default controllerType; only Touch is set to TouchControl.
			LevelScene.Obj("Touch", null, typeof(ChooseControllerType)).GetComponent<ChooseControllerType>().controllerType = ChooseControllerType.ControllerTypes.TouchControl;
		});
		Run(0.04f);
		Assert.InRange(CameraFade.screenOverlayColor.a, 0.95f, 1);
		Assert.Equal(1, CameraFade.screenOverlayColor.g);
		// The choice is saved as soon as OnClick runs, before any time passes; the first level
		// loads within 0.6 s.
		Find("Touch").SendMessage("OnClick");
		Assert.True(PlayerPrefsX.GetBool("isTouchControlsEnabled"));
		Run(0.6f);
		Assert.Equal("ch01.lv01", Application.loadedLevelName);

		// This load uses the host's loader rather than an inline builder. Tilt, with the default
		// type, saves the flag as false.
		Load("ControllerTypeMobile", Host.sceneLoader);
		Find("Tilt").SendMessage("OnClick");
		Assert.False(PlayerPrefsX.GetBool("isTouchControlsEnabled"));
	}

	/// <summary>
	/// Builds level select for the tests: three arrows sharing the two record labels, and ten level
	/// buttons whose paths match the "Button NN/Part" lookups. The chapter camera positions put
	/// ch01 at x 0 and ch02 at x 764.
	/// </summary>
	static void BuildLevelSelect(string scene)
	{
		if (scene != "LevelSelect") return;
		LevelScene.Obj("LevelSelect", null, typeof(LevelSelect));
		LevelScene.Obj("Camera", null, typeof(UICamera));
		CameraPosition position = LevelScene.Obj("Chapter Camera", null).AddComponent<CameraPosition>();
		position.ch01 = new Vector3(0, 0, -10); position.ch02 = new Vector3(764, 0, -10); position.speed = 5;
		GameObject root = LevelScene.Obj("UI Root (2D)", null);
		GameObject record = LevelScene.Obj("LevelTimeRecord", root, typeof(UILabel)), trophy = LevelScene.Obj("LevelTimeTrophyRecord", root, typeof(UILabel));
		LevelScene.Obj("LevelClock", root, typeof(UISprite));
		LevelScene.Obj("ChapterTimeRecord", root, typeof(UILabel));
		LevelScene.Obj("WorldClock", root, typeof(UISprite));
		foreach ((string name, Dir dir) in new[] { ("Button World Type", Dir.Down), ("Button Left", Dir.Left), ("Button Right", Dir.Right) })
		{
			GameObject arrow = LevelScene.Obj(name, root, typeof(UISprite), typeof(UIButton), typeof(BoxCollider), typeof(UIButtonKeys3D), typeof(MoveInLevelSelectButton));
			MoveInLevelSelectButton move = arrow.GetComponent<MoveInLevelSelectButton>();
			move.moveDirection = dir; move.LevelTimeRecord = record; move.LevelTimeTrophyRecord = trophy;
		}
		for (int i = 1; i <= 10; i++)
		{
			// i.ToString("00") yields 01 to 10, matching both the object names and levelName.
			GameObject button = LevelScene.Obj("Button " + i.ToString("00"), root, typeof(UIButton), typeof(BoxCollider));
			foreach (string part in new[] { "Time", "Gathering", "Unharm", "Perfect", "Play" }) LevelScene.Obj(part, button, typeof(UISprite));
			LevelScene.Obj("Label", button, typeof(UILabel));
			LevelSelectButton select = button.AddComponent<LevelSelectButton>();
			select.levelName = i.ToString("00"); select.LevelTimeRecord = record; select.LevelTimeTrophyRecord = trophy;
		}
		LevelScene.Obj("Circle ch02", root, typeof(UISprite), typeof(circleChapter)).GetComponent<circleChapter>().circleChapterName = "ch02";
		LevelScene.Obj("Home", root, typeof(HomeButton));
	}

	/// <summary>
	/// Marks levels 1..levels of a chapter as timed, completed and perfect; for example
	/// Beat("ch01", 1, 20) writes only ch01.lv01 with 20 s.
	/// </summary>
	static void Beat(string chapter, int levels, float time)
	{
		for (int i = 1; i <= levels; i++)
		{
			string level = chapter + ".lv" + i.ToString("00");
			GamingNetworkHandler.setLevelTime(time, level);
			Level.setLevelCompleted(level, true);
			PlayerPrefsX.SetBool(TrophyType.PERFECT + level, true);
		}
	}

	[Fact]
	public void LevelSelectShowsTheChapterAndLoadsALevelOnTheSecondClick()
	{
		// Only ch01.lv01 is beaten, and its gathering trophy is cleared, so the Perfect sprite
		// shows at alpha 1 and Gathering dims to 0.5.
		Beat("ch01", 1, 20);
		PlayerPrefsX.SetBool(TrophyType.GATHERING + "ch01.lv01", false);
		LevelList.unlockLevelsHelper("ch01");
		Load("LevelSelect", BuildLevelSelect);
		Run(0.1f);
		Assert.Equal("ch01", PlayerPrefs.GetString("currentChapter"));
		Assert.Equal(1, Get<UISprite>("Button 01/Perfect").alpha);
		Assert.Equal(0.5f, Get<UISprite>("Button 01/Gathering").alpha);
		Assert.Equal(1, Get<UILabel>("Button 01/Label").alpha);
		// Unbeaten Button 03 is half visible while Button 10 is hidden and disabled. The play
		// marker sits on 02, the level after the beaten one.
		Assert.Equal(0.5f, Get<UILabel>("Button 03/Label").alpha);
		Assert.Equal(0, Get<UILabel>("Button 10/Label").alpha);
		Assert.True(Get<UISprite>("Button 10/Play").enabled);
		Assert.Equal(UIButtonColor.State.Disabled, Get<UIButton>("Button 10").state);
		Assert.Equal("", Get<UILabel>("ChapterTimeRecord").text);
		Assert.Equal(0.4f, Get<UISprite>("Circle ch02").alpha);
		Assert.False(Find("Button Left"));
		Assert.Equal(Dir.Down, Get<MoveInLevelSelectButton>("Button World Type").moveDirection);
		Assert.Equal("02", LevelSelectButton.buttonShowingPlayButton);
		Assert.Equal(1, Get<UISprite>("Button 02/Play").alpha);

		// Button 03 has no time, so it shows 00'00 next to its trophy time. Button 01 then shows
		// its saved 20 s as 20'00.
		Find("Button 03").SendMessage("OnClick");
		Assert.Equal("00'00", Get<UILabel>("LevelTimeRecord").text);
		Assert.Equal("22'00", Get<UILabel>("LevelTimeTrophyRecord").text);
		Find("Button 01").SendMessage("OnClick");
		Assert.Equal("20'00", Get<UILabel>("LevelTimeRecord").text);
		// Clicking disabled Button 10 leaves the marker on 01, the button clicked before it.
		Find("Button 10").SendMessage("OnClick");
		Assert.Equal("01", LevelSelectButton.buttonShowingPlayButton);
		// The first click moves the marker and the second starts the level. Once loading starts,
		// other buttons' colliders are off.
		Find("Button 03").SendMessage("OnClick");
		Find("Button 03").SendMessage("OnClick");
		Assert.False(Find("Button 05").collider.enabled);
		Run(0.6f);
		Assert.Equal("ch01.lv03", Application.loadedLevelName);

		Load("LevelSelect", BuildLevelSelect);
		Run(0.1f);
		// Starting the first level loads Intro rather than ch01.lv01.
		Find("Button 01").SendMessage("OnClick");
		Find("Button 01").SendMessage("OnClick");
		Run(0.6f);
		Assert.Equal("Intro", Application.loadedLevelName);
	}

	[Fact]
	public void ABeatenChapterShowsItsTimeUnlocksWhatFollowsAndMovesOnByItself()
	{
		// The German culture checks that time labels keep the apostrophe format whatever the
		// decimal separator.
		Social.Active.localUser.Authenticate(ok => Common.isOnline = ok);
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		// Worked numbers: ten levels at 20.5 s total 205 s, shown as 205'00 and posted to the
		// leaderboard as 20500.
		Beat("ch01", 10, 20.5f);
		// With isGoingToNextChapter set, the screen moves itself to ch02 within a second and the
		// chapter camera heads toward x 764.
		LevelSelect.isGoingToNextChapter = true;
		Load("LevelSelect", BuildLevelSelect);
		Run(0.1f);
		Assert.Equal("205'00", Get<UILabel>("ChapterTimeRecord").text);
		Assert.Equal(1, Get<UISprite>("WorldClock").alpha);
		Assert.True(LevelList.isLevelUnlocked("ch01", "10"));
		Assert.True(LevelList.isLevelUnlocked("ch02", "09"));
		Assert.False(LevelList.isLevelUnlocked("ch02", "10"));
		Local platform = (Local)Social.Active;
		Assert.Equal(20500, platform.scores["SCORE_LEADERBOARD_ID_CH01"]);
		Assert.Equal(new[] { "ACHIEVEMENT_ID_CH01", "ACHIEVEMENT_ID_CH01_PERFECT" }, platform.achievements.Keys.OrderBy(k => k));
		Run(1);
		Assert.Equal("ch02", Level.currentChapter);
		Assert.True(Find("Button Left"));
		Run(1);
		Assert.InRange(Find("Chapter Camera").transform.position.x, 700, 764);
		Assert.Equal(1, Get<UISprite>("Circle ch02").alpha);
		Assert.Equal("", Get<UILabel>("ChapterTimeRecord").text);

		// World Type switches between a chapter and its "ch-" counterpart and flips its arrow.
		// Right then reaches ch-03 and is removed there.
		Find("Button World Type").SendMessage("OnClick");
		Assert.Equal("ch-02", Level.currentChapter);
		Assert.Equal(Dir.Up, Get<MoveInLevelSelectButton>("Button World Type").moveDirection);
		Assert.Equal("Arrow_noPress", Get<UISprite>("Button World Type").spriteName);
		Find("Button Right").SendMessage("OnClick");
		Assert.Equal("ch-03", Level.currentChapter);
		Assert.False(Find("Button Right"));

		// The current chapter survives a reload, and the sprite is restored to match it.
		Load("LevelSelect", BuildLevelSelect);
		Run(0.1f);
		Assert.Equal("ch-03", Level.currentChapter);
		Assert.Equal("Arrow_noPress", Get<UISprite>("Button World Type").spriteName);
		Find("Button World Type").SendMessage("OnClick");
		Assert.Equal("ch03", Level.currentChapter);
		Assert.Equal("arrow_down", Get<UISprite>("Button World Type").spriteName);

		// With the chapter cleared, Load alone restores ch03 before any time is run.
		Level.currentChapter = null;
		Load("LevelSelect", BuildLevelSelect);
		Assert.Equal("ch03", Level.currentChapter);
		Assert.False(Find("Button Right"));
	}

	[Fact]
	public void TheEndingGoesToLevelSelect()
	{
		Load("Ending", s =>
		{
			if (s != "Ending") return;
			GameObject ending = LevelScene.Obj("Ending", null, typeof(AudioSource), typeof(Ending), typeof(EndingSounds));
			ending.GetComponent<EndingSounds>().shakeSound = new AudioClip("shake", 1);
			ending.GetComponent<EndingSounds>().cinematicBoom = new AudioClip("boom", 1);
		});
		Find("Ending").SendMessage("playShakeSound");
		// With sound disabled the boom is not played, so only the shake clip appears.
		Common.isSoundEnabled = false;
		Find("Ending").SendMessage("playCinematicBoomSound");
		Assert.Equal("shake", Find("Ending").audio.played.Single().name);
		Find("Ending").SendMessage("goToLevelSelect");
		Run(0.6f);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}
}
