// Splash, scene choice by screen size, main menu, options, credits, links, online play,
// music and the menu keys.
using System.Linq;
using Assets.Resources.Scripts;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

/// <summary>
/// Drives the menu scripts through the Frame harness. Each test builds a scene with Load and a
/// setup callback that receives the scene name. It then advances simulated time with Run and feeds
/// input through Press, the Input fields and SendMessage. Finally it checks fades, loaded level
/// names, saved preferences, the selected object and the text written to Output. Static state such
/// as CameraFade, Common, UICamera.selectedObject and Social.Active is read right after the steps
/// that change it, so the order of Run and Press calls within a test is part of what is checked.
/// </summary>
public class MenuTests : Frame
{
	/// <summary>
	/// Builds a Music prefab holding an AudioSource and one clip per song, named song0, song1 and
	/// so on; for songs = 2 the names are song0 and song1.
	/// </summary>
	static GameObject MusicPrefab(int songs)
	{
		GameObject prefab = Host.Asset("Music");
		prefab.AddComponent<AudioSource>();
		prefab.AddComponent<Music>().songs = Enumerable.Range(0, songs).Select(i => new AudioClip("song" + i, 1)).ToArray();
		return prefab;
	}

	/// <summary>
	/// Setup callback for Load that returns at once for any scene but MainMenu, so the same
	/// callback can follow a load that later reaches LevelSelect without adding menu objects there.
	/// </summary>
	static void BuildMainMenu(string scene)
	{
		if (scene != "MainMenu") return;
		// The music prefab is registered only when Resources.Load finds none, so a repeated
		// MainMenu load does not register it twice.
		if (Resources.Load("Prefabs/General/Music") == null) Host.RegisterResource("Prefabs/General/Music", MusicPrefab(2));
		LevelScene.Obj("Camera", null, typeof(UICamera));
		GameObject root = LevelScene.Obj("UI Root (2D)", null);
		GameObject play = LevelScene.Obj("ButtonPlay", root, typeof(UIButton), typeof(BoxCollider), typeof(UIButtonKeys3D), typeof(PlayButton));
		// The play button targets LevelSelect, which the menu test expects to be loaded after the
		// fade.
		play.GetComponent<PlayButton>().scene = "LevelSelect";
		LevelScene.Obj("ButtonRate", root, typeof(BoxCollider), typeof(RateButton));
		// MainMenu receives the play button's key component as buttonPlay; this is the object that
		// Space selects when nothing else is selected.
		LevelScene.Obj("Menu", null).AddComponent<MainMenu>().buttonPlay = play.GetComponent<UIButtonKeys3D>();
	}

	[Fact]
	public void SplashFadesInWaitsAndLoadsTheMainMenu()
	{
		// Only the Splash scene gets a SplashScreen; the MainMenu load that follows runs the same
		// callback and adds nothing.
		Load("Splash", s => { if (s == "Splash") LevelScene.Obj("Splash", null, typeof(SplashScreen)); });
		// At 0.3 s the overlay is black and the screen is set never to sleep.
		Run(0.3f);
		Assert.Equal(Color.black, CameraFade.screenOverlayColor);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// At 1.5 s in total the overlay is clear. At 2.6 s a fade with green 1 is partway, alpha
		// between 0.3 and 0.8, and Splash is still loaded. By 3.1 s MainMenu has loaded.
		Run(1.2f);
		Assert.Equal(0, CameraFade.screenOverlayColor.a);
		Run(1.1f);
		Assert.Equal(1, CameraFade.screenOverlayColor.g);
		Assert.InRange(CameraFade.screenOverlayColor.a, 0.3f, 0.8f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Run(0.5f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	/// <summary>
	/// Each row gives a screen size, the requested scene, the prefixed scene name that should load
	/// and the value stored in assignedResolution. These two results are separate: 1920x1080 loads
	/// the 1136x640 variant but is assigned 1600x900, and the portrait 800x1280 is assigned as
	/// 1280x800.
	/// </summary>
	[Theory]
	[InlineData(1920, 1080, "Level1", "1136x640.Level1", "1600x900")]
	[InlineData(240, 320, "Level1", "2048x1536.Level1", "240x320")]
	[InlineData(1280, 800, "MainMenu", "960x640.MainMenu", "1280x800")]
	[InlineData(800, 1280, "Level1", "1136x640.Level1", "1280x800")]
	[InlineData(2048, 1536, "Level1", "2048x1536.Level1", "2048x1536")]
	public void TheSceneVariantNearestTheScreenLoads(int width, int height, string scene, string loaded, string assigned)
	{
		Screen.width = width; Screen.height = height;
		ScreenPlatformHandler.loadLevel(scene);
		Run(0.02f);
		Assert.Equal(loaded, Application.loadedLevelName);
		Assert.Equal(assigned, ScreenPlatformHandler.assignedResolution);
	}

	[Fact]
	public void MainMenuSharesOneMusicSelectsPlayAndQuitsOnEscape()
	{
		// Load builds MainMenu and LoadLevel loads it again, so the Single check shows that only
		// one object named Music remains after two loads.
		Load("MainMenu", BuildMainMenu);
		Host.LoadLevel("MainMenu");
		Run(0.1f);
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Music");
		Assert.Null(UICamera.selectedObject);
		MainMenu menu = Get<MainMenu>("Menu");
		// Left and right neighbours are wired by hand; ButtonRate gets a key component here
		// because BuildMainMenu gives it none.
		menu.selectOnLeft = menu.buttonPlay; menu.selectOnRight = Find("ButtonRate").AddComponent<UIButtonKeys3D>();
		// A positive value on joystick axis 1 moves the selection to selectOnRight, ButtonRate,
		// within one 0.02 s step.
		Input.SetJoystickAxis(1, 0.5f);
		Run(0.02f);
		Assert.Equal(Find("ButtonRate"), UICamera.selectedObject);
		Input.SetJoystickAxis(1, 0);
		// With the selection cleared, Space selects buttonPlay.
		UICamera.selectedObject = null;
		Press(KeyCode.Space);
		Assert.Equal(Find("ButtonPlay"), UICamera.selectedObject);
		// Right after the click, the other button's collider is off and the camera's submitKey1 is
		// cleared.
		Find("ButtonPlay").SendMessage("OnClick");
		Assert.False(Find("ButtonRate").collider.enabled);
		Assert.Equal(KeyCode.None, Get<UICamera>("Camera").submitKey1);
		// At 0.3 s into the fade the overlay has blue 1 and alpha between 0.5 and 0.7. At 0.3 s
		// more, LevelSelect is loaded and the Music object has survived the change.
		Run(0.3f);
		Assert.Equal(1, CameraFade.screenOverlayColor.b);
		Assert.InRange(CameraFade.screenOverlayColor.a, 0.5f, 0.7f);
		Run(0.3f);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Assert.NotNull(Find("Music"));

		// A fresh MainMenu load followed by Escape sets quitRequested, which was still false
		// before the press.
		Load("MainMenu", BuildMainMenu);
		Run(0.1f);
		Assert.False(Host.quitRequested);
		Press(KeyCode.Escape);
		Assert.True(Host.quitRequested);
	}

	[Fact]
	public void PlayFadesToBlackForTheIntro()
	{
		Load("MainMenu", BuildMainMenu);
		// Pointing PlayButton at Intro changes the fade colour. JoystickButton7 starts it, and
		// after 0.3 s the colour part, compared without alpha, is black rather than the blue used
		// toward LevelSelect.
		Get<PlayButton>("ButtonPlay").scene = "Intro";
		Run(0.02f);
		Press(KeyCode.JoystickButton7);
		Run(0.3f);
		Assert.Equal(new Color(0, 0, 0), new Color(CameraFade.screenOverlayColor.r, CameraFade.screenOverlayColor.g, CameraFade.screenOverlayColor.b));
		Run(0.3f);
		Assert.Equal("Intro", Application.loadedLevelName);
	}

	[Fact]
	public void OptionsOpenAndCloseAndTheTogglesSaveAndShow()
	{
		// Accelerometer support and a saved true for isTouchControlsEnabled put the controller
		// button in touch mode, which is shown by the main_btn_control sprite.
		SystemInfo.supportsAccelerometer = true;
		PlayerPrefsX.SetBool("isTouchControlsEnabled", true);
		GameObject options = null;
		Load("MainMenu", s =>
		{
			LevelScene.Obj("Common", null, typeof(Common));
			options = LevelScene.Obj("ButtonOptions", null, typeof(UIButtonKeys3D), typeof(OptionsButton));
			OptionsButton o = options.GetComponent<OptionsButton>();
			o.buttonInfo = LevelScene.Obj("ButtonInfo", null, typeof(BoxCollider));
			o.buttonMusic = LevelScene.Obj("ButtonMusic", null, typeof(BoxCollider), typeof(UIButton), typeof(MusicButton));
			o.buttonSoundFX = LevelScene.Obj("ButtonSoundFX", null, typeof(BoxCollider), typeof(UIButton), typeof(SoundFXButton));
			o.ButtonFlip = LevelScene.Obj("ButtonFlip", null, typeof(BoxCollider), typeof(FlipButton));
			o.ButtonHelp = LevelScene.Obj("ButtonHelp", null, typeof(BoxCollider), typeof(HelpButton));
			foreach (string bg in new[] { "Info", "Music", "SoundFX", "Flip", "Help" })
			{
				GameObject background = LevelScene.Obj("Button" + bg + "BG", null);
				LevelScene.Clip(background, "Button" + bg + "BGScale", 0.5f);
				// The background fields are set by reflection: Flip and Help use names beginning
				// with uppercase Button, and the other three use lowercase button.
				typeof(OptionsButton).GetField(bg == "Flip" || bg == "Help" ? "Button" + bg + "BG" : "button" + bg + "BG").SetValue(o, background);
			}
			LevelScene.Obj("ButtonController", null, typeof(UIButton), typeof(BoxCollider), typeof(ControllerButton)).GetComponent<ControllerButton>().startActive = true;
			LevelScene.Obj("Icon", Find("ButtonController"), typeof(UISprite), typeof(ButtonControllerTypeDisplay));
		});
		Run(0.04f);
		// Before options open, ButtonMusic is not found as a live object.
		Assert.False(Find("ButtonMusic"));
		// Opening options enables the option colliders, plays each background scale clip forward
		// and makes ButtonInfo the up neighbour of the options button.
		options.SendMessage("OnClick");
		Assert.True(Find("ButtonMusic").collider.enabled);
		Assert.True(Find("ButtonFlipBG").animation.IsPlaying("ButtonFlipBGScale"));
		Assert.Equal(Find("ButtonInfo"), options.GetComponent<UIButtonKeys3D>().onUp);

		// Switching music and sound off updates Common, saves isSoundEnabled and shows the music
		// button as Disabled. A second music click saves true and returns the button to Normal.
		Find("ButtonMusic").SendMessage("OnClick");
		Find("ButtonSoundFX").SendMessage("OnClick");
		Run(0.02f);
		Assert.False(Common.isMusicEnabled);
		Assert.False(PlayerPrefsX.GetBool("isSoundEnabled", true));
		Assert.Equal(UIButtonColor.State.Disabled, Get<UIButton>("ButtonMusic").state);
		Find("ButtonMusic").SendMessage("OnClick");
		Run(0.02f);
		Assert.True(PlayerPrefsX.GetBool("isMusicEnabled", false));
		Assert.Equal(UIButtonColor.State.Normal, Get<UIButton>("ButtonMusic").state);

		// Each Flip click toggles the orientation between LandscapeRight and LandscapeLeft.
		Find("ButtonFlip").SendMessage("OnClick");
		Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
		Find("ButtonFlip").SendMessage("OnClick");
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);

		Assert.Equal("main_btn_control", Get<UISprite>("Icon").spriteName);
		// Leaving touch mode saves false and gives the button the main_btn_control2 normal sprite.
		Find("ButtonController").SendMessage("OnClick");
		Assert.False(PlayerPrefsX.GetBool("isTouchControlsEnabled"));
		Assert.Equal("main_btn_control2", Get<UIButton>("ButtonController").normalSprite);

		// Closing options disables the colliders, plays the background clips at speed -1 and makes
		// the options button its own up neighbour again.
		options.SendMessage("OnClick");
		Assert.False(Find("ButtonMusic").collider.enabled);
		Assert.Equal(-1, Find("ButtonMusicBG").animation["ButtonMusicBGScale"].speed);
		Assert.Equal(options, options.GetComponent<UIButtonKeys3D>().onUp);
	}

	[Fact]
	public void CreditsPlaySkipToTheirEndAndGiveTheKeysBack()
	{
		GameObject info = null, back = null;
		Load("MainMenu", s =>
		{
			// Each pair holds a field name shared by InfoButton and CreditsBackButton and an
			// object whose name is also its clip's name. Both buttons are given the same objects.
			string[][] parts = { new[] { "panelBottomLeft", "Panel Bottom Left Move" }, new[] { "playPanel", "panel play animation" },
				new[] { "credits", "CreditsMainMenu" }, new[] { "logoPanel", "Main Menu Logo" } };
			info = LevelScene.Obj("ButtonInfo", null, typeof(UIButtonKeys3D), typeof(UIButtonScale), typeof(InfoButton));
			back = LevelScene.Obj("ButtonCreditsBack", null, typeof(CreditsBackButton));
			foreach (string[] part in parts)
			{
				GameObject go = LevelScene.Obj(part[1], null);
				LevelScene.Clip(go, part[1], 20);
				typeof(InfoButton).GetField(part[0]).SetValue(info.GetComponent<InfoButton>(), go);
				typeof(CreditsBackButton).GetField(part[0]).SetValue(back.GetComponent<CreditsBackButton>(), go);
			}
			info.GetComponent<InfoButton>().creditsBack = back;
			back.GetComponent<CreditsBackButton>().buttonInfo = info;
			LevelScene.Obj("Keys Enabler", null, typeof(InfoButtonKeysEnabler));
			Get<InfoButtonKeysEnabler>("Keys Enabler").infoButton = info;
			Get<InfoButtonKeysEnabler>("Keys Enabler").creditsBackButton = back;
		});
		// ButtonInfo is inactive after loading and is switched on by hand before the click.
		Assert.False(info.activeSelf);
		info.SetActive(true);
		info.SendMessage("OnClick");
		// After 1 s the back button is active and selected, info's key handling is off and the
		// credits clip is about 1 s in. A second click on info does not move that clip.
		Run(1);
		Assert.True(back.activeSelf);
		Assert.Equal(back, UICamera.selectedObject);
		Assert.False(info.GetComponent<UIButtonKeys3D>().enabled);
		Assert.Equal(1, Find("CreditsMainMenu").animation["CreditsMainMenu"].time, 1);
		info.SendMessage("OnClick");
		Assert.Equal(1, Find("CreditsMainMenu").animation["CreditsMainMenu"].time, 1);

		// Back jumps the credits and logo clips to time 12.5, hides itself, selects info and turns
		// off info's scale effect. Keys return only when enableKeys is sent to the enabler.
		back.SendMessage("OnClick");
		Assert.Equal(12.5f, Find("CreditsMainMenu").animation["CreditsMainMenu"].time);
		Assert.Equal(12.5f, Find("Main Menu Logo").animation["Main Menu Logo"].time);
		Assert.False(back.activeSelf);
		Assert.Equal(info, UICamera.selectedObject);
		Assert.False(info.GetComponent<UIButtonScale>().enabled);
		Find("Keys Enabler").SendMessage("enableKeys");
		Assert.True(info.GetComponent<UIButtonKeys3D>().enabled);
	}

	[Fact]
	public void LinksOpenTheirPages()
	{
		// Device details are set so that the feedback mail body can be checked for them, escaped
		// with %20 for spaces and %0D%0A between lines.
		SystemInfo.deviceModel = "Phone X"; SystemInfo.deviceType = DeviceType.Handheld; SystemInfo.operatingSystem = "Android OS 4.4 API-19";
		Load("MainMenu", s =>
		{
			LevelScene.Obj("ButtonPlay", null, typeof(UIButtonKeys3D));
			// Each type gets an object named after the type, which later Find calls rely on.
			foreach (System.Type t in new[] { typeof(FacebookButton), typeof(TwitterButton), typeof(RateButton), typeof(HelpButton), typeof(NanomitesButton), typeof(SocialNetworks), typeof(FeedbackButton) })
				LevelScene.Obj(t.Name, null, t);
		});
		// Loading makes RateButton the left neighbour of ButtonPlay.
		Assert.Equal(Find("RateButton"), Get<UIButtonKeys3D>("ButtonPlay").onLeft);
		foreach (string button in new[] { "FacebookButton", "TwitterButton", "RateButton", "HelpButton", "NanomitesButton", "FeedbackButton" })
			Find(button).SendMessage("OnClick");
		Find("SocialNetworks").SendMessage("OpenFacebookPage");
		Find("SocialNetworks").SendMessage("OpenTwitterPage");
		// OpenURL lines are taken from Output in order, with their eight-character prefix removed.
		string[] urls = Output.Split('\n').Where(l => l.StartsWith("OpenURL ")).Select(l => l.Substring(8).Trim()).ToArray();
		// Facebook and Twitter each give two addresses in turn, followed by the rate, help and
		// store pages. The feedback mail is eighth, the Facebook page sent to SocialNetworks is
		// ninth, and twelve addresses are written in total.
		Assert.Equal(new[] { "fb://profile/100000000000001", "http://www.facebook.com/ExampleStudio", "twitter:///user?screen_name=ExampleStudio",
			"http://www.twitter.com/ExampleStudio", "http://www.studio.example/spectrum-android", "http://www.studio.example/spectrum-help/",
			"https://play.google.com/store/apps/details?id=com.examplestudio.nanomites&hl=en" }, urls.Take(7));
		Assert.StartsWith("mailto:contact@studio.example?subject=", urls[7]);
		Assert.Contains("Device%20Model:%20Phone%20X%0D%0ADevice%20Type:%20Handheld", urls[7]);
		// The date check keeps DateTime.Now's text up to its first space, so it follows the
		// current culture's format.
		Assert.Contains("OS:%20Android%20OS%204.4%20API-19%0D%0ADate:%20" + System.DateTime.Now.ToString().Split(' ')[0], urls[7]);
		Assert.Equal("fb://profile/000000000000000", urls[8]);
		Assert.Equal(12, urls.Length);
	}

	[Fact]
	public void SignedInPlayReachesThePlatformAndTheButtonsOpenItsScreens()
	{
		// ch01 is unlocked before any platform exists, and the Empty check after sign-in shows
		// that this unlock left nothing on the platform.
		Level.currentChapter = "ch02";
		GamingNetworkHandler.unlockAchievement("ch01");
		Load("MainMenu", s => LevelScene.Obj("Network", null, typeof(GamingNetworkHandler), typeof(AchievementsButton), typeof(GamingNetworkButton)));
		Run(0.02f);
		Assert.True(Common.isOnline);
		Local platform = (Local)Social.Active;
		Assert.IsType<GooglePlayGames.PlayGamesPlatform>(platform);
		Assert.Empty(platform.achievements);
		// ch01p is stored as the perfect achievement at 100, and unknown adds nothing. The score
		// is filed under the leaderboard of currentChapter ch02.
		GamingNetworkHandler.unlockAchievement("ch01p");
		GamingNetworkHandler.unlockAchievement("unknown");
		GamingNetworkHandler.uploadCurrentScore("12345");
		Assert.Equal(100, platform.achievements["ACHIEVEMENT_ID_CH01_PERFECT"]);
		Assert.Single(platform.achievements);
		Assert.Equal(12345, platform.scores["SCORE_LEADERBOARD_ID_CH02"]);
		// One click on Network opens both the achievements screen and the chapter's leaderboard.
		Find("Network").SendMessage("OnClick");
		Assert.Contains("Achievements UI", Output);
		Assert.Contains("Leaderboard UI LEADERBOARD_UI_ID_CH02", Output);
		Level.currentChapter = "ch04";
		GamingNetworkHandler.onlineAchievements.showLeaderboards();
		Assert.Contains("Leaderboards UI", Output);

		// With isUsingLeaderboards false, the object holding AchievementsButton is gone once the
		// scene has loaded.
		Common.isUsingLeaderboards = false;
		Load("MainMenu", s => LevelScene.Obj("Network", null, typeof(AchievementsButton)));
		Run(0.02f);
		Assert.Null(Find("Network"));
	}

	[Fact]
	public void OtherGamingNetworksAnswerTheSameCalls()
	{
		// translateId adds the spectrum. prefix and turns - into _, so ch-02 becomes
		// spectrum.ch_02.
		Assert.Equal("spectrum.ch_02", GamecenterAchievements.translateId("ch-02"));
		Assert.Equal("spectrum.ch02p", GamecenterAchievements.translateId("ch02p"));
		IGamingNetwork gamecenter = new GamecenterAchievements();
		gamecenter.authenticate();
		Assert.True(Common.isOnline);
		gamecenter.unlockAchievement("spectrum.ch01");
		// submitScore takes the score text, a display text and a leaderboard id translated the
		// same way, so 2500 is stored under spectrum.ch_03. The already prefixed achievement id is
		// used as given.
		gamecenter.submitScore("2500", "25'00", "ch-03");
		Local platform = (Local)Social.Active;
		Assert.Equal(100, platform.achievements["spectrum.ch01"]);
		Assert.Equal(2500, platform.scores["spectrum.ch_03"]);
		// The dummy network only writes its calls to Output.
		IGamingNetwork dummy = new DummyAchievements();
		dummy.unlockAchievement("ch01");
		dummy.showAchievements();
		Assert.Contains("Dummy unlock ch01", Output);
	}

	[Fact]
	public void MusicPlaysTheIntroFirstThenMovesOnAndStopsWhileOff()
	{
		GameObject prefab = MusicPrefab(6);
		Load("MainMenu", s => Object.Instantiate(prefab).name = "Music");
		AudioSource music = Find("Music").audio;
		// The first Music instance starts on song0 and is still present after Intro loads.
		Assert.Equal("song0", music.clip.name);
		Load("Intro", s => { });
		Assert.NotNull(Find("Music"));
		// After 1.22 s it has moved on to song1.
		Run(1.22f);
		Assert.Equal("song1", music.clip.name);
		// With music off, playback stops within 0.04 s and the song does not advance for a further
		// second.
		Common.isMusicEnabled = false;
		Run(0.04f);
		Assert.False(music.isPlaying);
		Run(1);
		Assert.Equal("song1", music.clip.name);

		Common.isMusicEnabled = true;
		// With seed 3, a new instance picks an even songPosition and is already playing that song.
		Random.seed = 3;
		GameObject second = Object.Instantiate(prefab) as GameObject;
		Assert.Equal(0, Common.songPosition % 2);
		Assert.Equal("song" + Common.songPosition, second.audio.clip.name);
		Assert.True(second.audio.isPlaying);

		Load("Intro", s => LevelScene.Obj("IntroMusic", null, typeof(AudioSource), typeof(IntroMusic)).audio.clip = new AudioClip("intro", 5));
		Assert.True(Find("IntroMusic").audio.isPlaying);
		Find("IntroMusic").audio.volume = 0.5f;
		// Over 0.2 s the intro volume rises from 0.5 to about 0.6 while Music falls to about 0.9.
		// On LevelSelect, MusicFadeIn brings Music back to 1 and it keeps playing.
		Run(0.2f);
		Assert.Equal(0.6f, Find("IntroMusic").audio.volume, 2);
		Assert.Equal(0.9f, music.volume, 2);
		Load("LevelSelect", s => LevelScene.Obj("Fader", null, typeof(MusicFadeIn)));
		Run(0.2f);
		Assert.Equal(1, music.volume, 2);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void ArrowsMoveTheSelectionBetweenButtons()
	{
		GameObject a = null, b = null, c = null, fail = null;
		Load("MainMenu", s =>
		{
			LevelScene.Obj("Camera", null, typeof(UICamera));
			a = LevelScene.Obj("A", null, typeof(BoxCollider), typeof(UIButtonKeys3D), typeof(UIButtonSound3D));
			b = LevelScene.Obj("B", null, typeof(BoxCollider), typeof(UIButtonKeys3D), typeof(UIButtonSound3D), typeof(FeedbackButton));
			c = LevelScene.Obj("C", null, typeof(UIButton), typeof(BoxCollider), typeof(UIButtonKeys3D));
			fail = LevelScene.Obj("Fail", null);
		});
		UIButtonKeys3D ka = a.GetComponent<UIButtonKeys3D>(), kb = b.GetComponent<UIButtonKeys3D>(), kc = c.GetComponent<UIButtonKeys3D>();
		// kb.onRight points at B itself with clickOnRight set, so pressing right on B keeps it
		// selected; once onRight is cleared, the same press clicks B and its FeedbackButton writes
		// a mailto address.
		ka.onRight = b; kb.onLeft = a; kb.onDown = c; kb.clickOnRight = true; kb.onRight = b; kc.selectOnFail = fail;
		a.GetComponent<UIButtonSound3D>().trigger = UIPlaySound.Trigger.OnMouseOver;
		a.GetComponent<UIButtonSound3D>().audioClip = new AudioClip("hover", 0.1f);
		UICamera.selectedObject = a;
		Press(KeyCode.RightArrow);
		Assert.Equal(b, UICamera.selectedObject);
		Assert.True(UIButtonKeys3D.isUsingPad);
		Press(KeyCode.LeftArrow);
		Assert.Equal(a, UICamera.selectedObject);
		ka.onLeft = a;
		Press(KeyCode.LeftArrow);
		Assert.Equal(a, UICamera.selectedObject);
		// Returning to A played its hover sound once; the left press that kept A selected played
		// no second sound.
		Assert.Single(Find("NGUI Sound").audio.played);
		UICamera.selectedObject = b;
		Press(KeyCode.RightArrow);
		Assert.Equal(b, UICamera.selectedObject);
		Assert.DoesNotContain("mailto", Output);
		kb.onRight = null;
		Press(KeyCode.RightArrow);
		Assert.Contains("mailto", Output);
		UICamera.selectedObject = b;
		Press(KeyCode.DownArrow);
		// Down from B reaches C; Up from C, which has no onUp, falls back to selectOnFail.
		Assert.Equal(c, UICamera.selectedObject);
		Press(KeyCode.UpArrow);
		Assert.Equal(fail, UICamera.selectedObject);
		UICamera.selectedObject = b;
		// Tab from B also moves to C.
		Press(KeyCode.Tab);
		Assert.Equal(c, UICamera.selectedObject);

		// Once isInGame is set, Up leaves C selected instead of moving to the fail object.
		kc.isInGame = true;
		Press(KeyCode.UpArrow);
		Assert.Equal(c, UICamera.selectedObject);
		a.SendMessage("OnHover", false);
		// With sound off, selecting A again adds no sound, and the OnHover message found a
		// receiver.
		Common.isSoundEnabled = false;
		UICamera.selectedObject = a;
		Press(KeyCode.LeftArrow);
		Assert.Single(Find("NGUI Sound").audio.played);
		Assert.DoesNotContain("no receiver", Output);
	}

	[Fact]
	public void LevelSelectKeysAndCenteringOnClick()
	{
		GameObject home = null, item = null, panel = null, plain = null;
		Load("LevelSelect", s =>
		{
			LevelScene.Obj("Camera", null, typeof(UICamera));
			home = LevelScene.Obj("Home", null, typeof(UIButton), typeof(HomeButton));
			GameObject keys = LevelScene.Obj("Keys", null, typeof(LevelSelectInput));
			keys.GetComponent<LevelSelectInput>().buttonHome = home.GetComponent<UIButton>();
			keys.GetComponent<LevelSelectInput>().defaultButton = LevelScene.Obj("Default", null, typeof(UIButton)).GetComponent<UIButton>();
			panel = LevelScene.Obj("Panel", null, typeof(UIPanel), typeof(UICenterOnChild));
			item = LevelScene.Obj("Item", panel, typeof(UICenterOnClick));
			item.transform.localPosition = new Vector3(100, 20, 0);
			GameObject scroll = LevelScene.Obj("Scroll", null, typeof(UIPanel), typeof(UIScrollView));
			scroll.GetComponent<UIPanel>().clipping = UIDrawCall.Clipping.SoftClip;
			plain = LevelScene.Obj("Plain", scroll, typeof(UICenterOnClick));
			plain.transform.localPosition = new Vector3(50, 30, 0);
		});
		// Nothing is selected until the first key, and Down selects defaultButton.
		Run(0.04f);
		Assert.Null(UICamera.selectedObject);
		Press(KeyCode.DownArrow);
		Assert.Equal(Find("Default"), UICamera.selectedObject);
		// After 2 s the panel is at (-100, -20), the negative of Item's position. Plain at (50,
		// 30) under the soft-clipped scroll view moves it to (-50, 0), so y is left at 0 there.
		item.SendMessage("OnClick");
		plain.SendMessage("OnClick");
		Run(2);
		Assert.Equal(new Vector3(-100, -20, 0), panel.transform.localPosition);
		Assert.Equal(new Vector3(-50, 0, 0), Find("Scroll").transform.localPosition);
		UIButtonKeys3D.isUsingPad = true;
		// A mouse press turns pad mode off.
		Press(KeyCode.Mouse0);
		Assert.False(UIButtonKeys3D.isUsingPad);
		// Escape clears submitKey1, and MainMenu has loaded within 0.6 s.
		Press(KeyCode.Escape);
		Assert.Equal(KeyCode.None, Get<UICamera>("Camera").submitKey1);
		Run(0.6f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
