// The host's part for a level: builds in code the objects that a level scene holds, with the
// names, components and inspector values the game's scripts look up. Sounds, clips and prefabs are
// blank placeholders.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds the example level's positions and the builders. Build is the only public entry that makes
/// a scene. Several builders look objects up with GameObject.Find, so a later step depends on names
/// an earlier step created.
/// </summary>
public static class LevelScene
{
	/// <summary>Orb positions of the example level; the goal portal stands after the last.</summary>
	public static Vector3[] orbPositions = { new Vector3(30, -15, 0), new Vector3(55, -34, 0), new Vector3(83, -61, 0) };
	/// <summary>
	/// The Goal Area object is placed here. Its trigger sphere of radius 24 and its pull centre
	/// both sit on this point.
	/// </summary>
	public static Vector3 goalPosition = new Vector3(130, -118, 0);
	/// <summary>The messages the results screen's clips send, in their order.</summary>
	public static readonly string[] resultsClipEvents = { "startGatheringCounter", "litAchievedTime", "litAchievedGather", "startUnharmDisplay", "litAchievedUnharm", "playPerfectAnimation", "stopRecordingEndGame" };

	/// <summary>A new object under parent with the given components.</summary>
	public static GameObject Obj(string name, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		// A parent is optional. When one is given, localPosition is set to zero after reparenting,
		// so the child sits on the parent's origin.
		if (parent != null) { go.transform.parent = parent.transform; go.transform.localPosition = Vector3.zero; }
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>
	/// Adds a blank clip of the given length, under its own name, to the object's Animation, and
	/// makes that Animation on the first call. Only the first clip added becomes the default clip;
	/// later ones just join the list.
	/// </summary>
	public static AnimationClip Clip(GameObject go, string name, float length, WrapMode wrapMode = WrapMode.Default)
	{
		// Reuses an Animation that is already there, so several Clip calls on one object share it.
		Animation anim = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		AnimationClip clip = new AnimationClip(name, length) { wrapMode = wrapMode };
		anim.AddClip(clip, name);
		if (anim.clip == null) anim.clip = clip;
		// the game's own scripts play these clips when their time comes
		anim.playAutomatically = false;
		return clip;
	}

	/// <summary>
	/// Makes a child under parent with an AudioSource and gives it a blank half-second clip named
	/// like the object. The source is returned so the caller can store it in a script field.
	/// </summary>
	static AudioSource Sound(GameObject parent, string name)
	{
		AudioSource source = Obj(name, parent, typeof(AudioSource)).audio;
		source.clip = new AudioClip(name, 0.5f);
		return source;
	}

	/// <summary>
	/// Runs setup on the new component at once, before returning. Inspector values are therefore in
	/// place before the builder's next line adds anything else.
	/// </summary>
	static T Add<T>(GameObject go, Action<T> setup) where T : Component
	{
		T c = go.AddComponent<T>();
		setup(c);
		return c;
	}

	/// <summary>Builds a level scene such as "ch01.lv01".</summary>
	public static void Build(string level)
	{
		// the project's physics setting
		Physics.gravity = new Vector3(0, -30, 0);

		// Started first, so the panels are found before the character's input asks for them.
		GameObject levelObject = Obj("Level", null, typeof(Common));
		Add<IngamePanelManager>(levelObject, p => p.overlayMat = new Material());
		levelObject.AddComponent<RunAndDestroyFadePanelsInChildren>();
		levelObject.AddComponent<RunAndDestroyFadeAlpha>();
		Add<EyesController>(levelObject, e => e.startingEyesDirection = Dir.Right);
		levelObject.AddComponent<Level>();
		Clip(Obj("OuterCircleHolder", null), "OuterCirclePerfect", 1);

		// The order matters. BuildEndGameUI finds btnPlayPause, which BuildInGameUI makes, and the
		// camera below finds "Character", which BuildCharacter makes. Moving these calls after the
		// code that looks the objects up would make those Find calls return null.
		BuildCharacter();
		BuildInGameUI();
		BuildEndGameUI();
		BuildTutorialUI(level);

		Obj("UI Camera", null, typeof(UICamera));
		GameObject mainCamera = Obj("Main Camera", null, typeof(Camera));
		mainCamera.tag = "MainCamera";
		Add<CameraFollow>(mainCamera, c => { c.target = GameObject.Find("Character"); c.offset = new Vector2(15, 5); });

		GameObject goal = Obj("Goal Area", null);
		goal.tag = "Success";
		goal.transform.position = goalPosition;
		Add<SphereCollider>(goal, c => { c.isTrigger = true; c.radius = 24; });
		// pullPosition is the goal's own transform, so the pull centre is goalPosition, (130,
		// -118, 0).
		Add<PullerPusher>(goal, p => { p.pullPosition = goal.transform; p.pullType = PullerPusher.PullType.CENTER; p.power = 20000; });
		GameObject goalSize = Obj("GoalSize", goal);
		Clip(goalSize, "goal_size", 1);
		GameObject goalHalo = Obj("GoalHalo", goal);
		Clip(goalHalo, "goal_halo_pickup", 1);
		// GoalSize is added after its two children, because its fields point at them.
		Add<GoalSize>(goal, g => { g.goalSize = goalSize; g.goalHalo = goalHalo; });
		Obj("GoalCircle", goal, typeof(MeshRenderer));
		Obj("Goal Ending", goal, typeof(ParticleSystem));
		Clip(Obj("Character Spawn Circle", null), "spawn circle", 2);

		// Each entry gives a root at that position with an "Orb" child (trigger radius 3) and an
		// "Orb Halo" grandchild. For example, entry 0 becomes "Orb Parent 1" at (30, -15, 0).
		for (int i = 0; i < orbPositions.Length; i++)
		{
			GameObject parent = Obj("Orb Parent " + (i + 1), null);
			parent.transform.position = orbPositions[i];
			Add<OrbFollow>(parent, o => o.smoothTime = 0.3f);
			parent.AddComponent<SpawnReset>();
			Clip(parent, "Orb Parent Scale", 0.5f);
			GameObject orb = Obj("Orb", parent, typeof(AudioSource));
			orb.tag = "Orb";
			Add<SphereCollider>(orb, c => { c.isTrigger = true; c.radius = 3; });
			Clip(orb, "orbPickup", 0.5f);
			GameObject halo = Obj("Orb Halo", orb);
			Clip(halo, "orb_halo_pickup", 0.5f);
			// Added last so that orbHalo can point at the halo made just above.
			Add<OrbPickupCirclePointer>(orb, p => p.orbHalo = halo);
		}
	}

	/// <summary>
	/// Builds the player root "Character" with physics, input, effects, a trail and child
	/// renderers. It then builds two separate roots that follow it: a background with its own
	/// trail, and an eyes follower. The eyes are therefore not children of Character.
	/// </summary>
	static void BuildCharacter()
	{
		GameObject character = Obj("Character", null, typeof(AudioSource));
		character.layer = 8;
		// Gravity is off on this body, so the global gravity set in Build does not pull it
		// directly.
		Add<Rigidbody>(character, r => { r.useGravity = false; r.mass = 10; });
		Add<SphereCollider>(character, c => c.radius = 4);
		// Player3D.reset gives control when the fade-in ends
		Add<InputHandler>(character, h => { h.enabled = false; h.keyBoardMoveSpeed = 60; h.lowJumpForce = 20; h.jumpForce = 45; h.maxFallSpeed = 80; h.maxDiveSpeed = 155; h.diveForce = 160; });
		// Each Sound call inside these setups also adds a child object to Character: two sounds
		// here and four in CharacterTriggers. The Particles results are not parented by this code.
		Add<CharacterSkin>(character, s =>
		{
			s.harmEffect = Sound(character, "Harm Sound");
			s.deadEffect = Sound(character, "Dead Sound");
			s.hurtPSPrefab = Particles("Hurt Particles");
			s.killPSPrefab = Particles("Kill Particles");
		});
		Add<CharacterTriggers>(character, t =>
		{
			t.orbPickupEffect = Sound(character, "Orb Sound");
			t.goalEnterEffect = Sound(character, "Goal Sound");
			t.bonusEnterEffect = Sound(character, "Bonus Sound");
			t.levelTriggerEffect = Sound(character, "Trigger Sound");
		});
		character.AddComponent<AccelerometerController>();
		Add<JumpEffects>(character, j => j.jumpSound = new AudioClip("jump", 0.3f));
		Add<DiveEffects>(character, d => d.diveSound = new AudioClip("dive", 0.3f));
		Add<TrailRenderer>(character, t => t.startWidth = 7.3f);
		character.AddComponent<Death>();
		Add<SpawnReset>(character, r => r.resetScale = true);
		// "idle" is the first clip added to Character, so it becomes the default clip of
		// Character's Animation.
		Clip(character, "idle", 1);
		Obj("CharacterSphere", character, typeof(MeshRenderer));
		Obj("Head", character, typeof(HeadRotation));
		GameObject particles = Obj("Character Particles", character, typeof(ParticleSystem));
		particles.particleSystem.emissionRate = 60;
		particles.AddComponent<CharacterParticles>();

		GameObject background = Obj("CharacterBackground", null, typeof(MeshRenderer));
		Add<TrailRenderer>(background, t => t.startWidth = 9);
		Add<CharacterFollow>(background, f => f.toFollow = character);

		GameObject follower = Obj("CharacterFollowerForEyes", null, typeof(FollowObject));
		GameObject eyes = Obj("MovingEyes", follower);
		Add<CharacterSpriteEyes>(eyes, e => e.moveSpeed = 20);
		GameObject rotating = Obj("EyesRotating", eyes);
		Clip(rotating, "eyesRotating", 0.5f);
		// Row i holds the two scripts for eye i+1; for example, Eye1 gets CharacterEye1 and then
		// CharacterEye1Blinks. The loop below reads exactly three rows.
		Type[][] eyeScripts = { new[] { typeof(CharacterEye1), typeof(CharacterEye1Blinks) },
			new[] { typeof(CharacterEye2), typeof(CharacterEye2Blinks) }, new[] { typeof(CharacterEye3), typeof(CharacterEye3Blinks) } };
		for (int i = 0; i < 3; i++)
		{
			// Each eye is a child of EyesRotating. It gets its renderer, its sprite and an
			// eyeRespawn clip before its scripts are added.
			GameObject eye = Obj("Eye" + (i + 1), rotating, typeof(MeshRenderer), typeof(PackedSprite));
			Clip(eye, "eyeRespawn", 0.3f);
			foreach (Type t in eyeScripts[i]) eye.AddComponent(t);
		}
	}

	/// <summary>
	/// Takes the object from Host.Asset and adds a ParticleSystem and DestroyAfterTime to it. The
	/// result goes into CharacterSkin's prefab fields.
	/// </summary>
	static GameObject Particles(string name)
	{
		GameObject prefab = Host.Asset(name);
		prefab.AddComponent<ParticleSystem>();
		prefab.AddComponent<DestroyAfterTime>();
		return prefab;
	}

	static UISprite Sprite(string name, GameObject parent)
	{
		// Returns the UISprite component, not the object, so callers use .gameObject to add more.
		return Obj(name, parent, typeof(UISprite)).GetComponent<UISprite>();
	}

	static GameObject Button(string name, GameObject parent, params Type[] scripts)
	{
		// Every button gets a UIButton and a BoxCollider first; its own scripts follow in the
		// order given.
		GameObject button = Obj(name, parent, typeof(UIButton), typeof(BoxCollider));
		foreach (Type t in scripts) button.AddComponent(t);
		return button;
	}

	/// <summary>
	/// Builds the InGameUI root with its top bar, the pause controls and the on-screen move and
	/// jump panels. The pause buttons live under a separate root, InPauseButtons, not under
	/// InGameUI.
	/// </summary>
	static void BuildInGameUI()
	{
		GameObject ui = Obj("InGameUI", null, typeof(UIPanel));
		GameObject top = Obj("Panel Top", ui, typeof(UIPanel));
		Sprite("smallWorld", top);
		Obj("CurrentLevel", top, typeof(UILabel), typeof(CurrentLevel));
		Obj("CurrentLevelRecordTime", top, typeof(UILabel), typeof(CurrentLevelRecordTime));
		Sprite("smallClock", top);
		Obj("LabelTargetOrbs", top, typeof(UILabel));
		Obj("TimeGoal", top, typeof(UILabel), typeof(TimeGoalLabel));
		GameObject timer = Obj("Timer", top, typeof(UILabel));
		Add<UITimer>(timer, t => { t.timeRunning = Color.white; t.timeOver = new Color(1, 0, 0); });
		for (int i = 1; i <= 3; i++)
		{
			int life = i;
			Sprite("life" + i, top);
			// The sprite just made is found again by name, so life1, life2 and life3 get life 1, 2
			// and 3.
			Add<Life>(GameObject.Find("life" + i), l => l.life = life);
		}
		Sprite("LifeBonus", top).gameObject.AddComponent<LifeBonus>();

		Sprite("bgPlayPause", ui);
		GameObject pause = Button("btnPlayPause", ui);
		GameObject pauseButtons = Obj("InPauseButtons", null, typeof(UIPanel));
		GameObject restart = Button("btnRestart", pauseButtons, typeof(UIButtonKeys3D), typeof(btnRestart));
		Button("btnLevelSelect", pauseButtons, typeof(UIButtonKeys3D), typeof(btnLevelSelect));
		Button("ButtonDummy", pauseButtons);
		// btnPause is added only after restart and ButtonDummy exist, because it stores restart's
		// UIButtonKeys3D and finds ButtonDummy by name.
		Add<btnPause>(pause, p => { p.selectOnGamepadPause = restart.GetComponent<UIButtonKeys3D>(); p.selectOnGamepadUnpause = GameObject.Find("ButtonDummy"); });
		Button("btnBigPlay", pauseButtons).AddComponent<btnBigPlay>().btnPause = pause;

		GameObject move = Obj("OnScreenMoveButtons", ui, typeof(mobileControlsAlpha));
		GameObject bottomLeft = Obj("Panel BottomLeft", move, typeof(UIPanel));
		GameObject bottomRight = Obj("Panel BottomRight", move, typeof(UIPanel));
		// Left and right share the bottom-left panel; up and down share the bottom-right one.
		Sprite("bgLeft", bottomLeft); Button("btnLeft", bottomLeft, typeof(InputBtnLeft));
		Sprite("bgRight", bottomLeft); Button("btnRight", bottomLeft, typeof(InputBtnRight));
		Sprite("bgUp", bottomRight); Button("btnUp", bottomRight, typeof(InputBtnUp));
		Sprite("bgDown", bottomRight); Button("btnDown", bottomRight, typeof(InputBtnDown));
		// The jump and dive panels hold only background sprites and no Button objects.
		GameObject jump = Obj("OnScreenJumpButtons", ui);
		Sprite("bgDive", Obj("Panel BottomLeft Dive", jump, typeof(UIPanel)));
		Sprite("bgJump", Obj("Panel BottomRight Jump", jump, typeof(UIPanel)));
	}

	/// <summary>
	/// Builds the results screen under EndGameUI: radial fills and glows for time and orbs, the
	/// outer circle, the timer, the gathering counter, the end buttons, and Results, whose
	/// EndGameAnimationControl links them. It must run after BuildInGameUI, because it finds
	/// btnPlayPause.
	/// </summary>
	static void BuildEndGameUI()
	{
		GameObject ui = Obj("EndGameUI", null, typeof(UIPanel));
		Obj("EndGameOverlay", ui);
		Obj("LabelObtainedTime", ui, typeof(UILabel));
		GameObject center = Obj("TimeCenterContainer", ui);
		Clip(center, "TimeCenterContainer", 4);
		foreach (string name in new[] { "InnerCircleOrbs0.5", "InnerCircleLife", "InnerCircleLife0.5", "InnerCircleLifeGlow", "LifeUnharmBar", "PerfectTrophy" })
			Sprite(name, ui);
		UISprite timeFill = Sprite("InnerCircleTime", ui);
		// Each fill or fade script points at the sprite on its own object. The time pair is handed
		// to EndgameUITimer below.
		Add<UISpriteRadialFill>(timeFill.gameObject, f => { f.widget = timeFill; f.maxFill = 1; });
		UISprite timeGlow = Sprite("InnerCircleTimeGlow", ui);
		Add<UIWidgetTintFade>(timeGlow.gameObject, f => { f.widget = timeGlow; f.maxAlpha = 1; });
		UISprite orbs = Sprite("InnerCircleOrbs", ui);
		Add<UISpriteRadialFill>(orbs.gameObject, f => { f.widget = orbs; f.maxFill = 1; });
		UISprite orbsGlow = Sprite("InnerCircleOrbsGlow", ui);
		Add<UIWidgetTintFade>(orbsGlow.gameObject, f => { f.widget = orbsGlow; f.maxAlpha = 1; });
		Add<UIWidgetColorWrapper>(orbsGlow.gameObject, w => w.color = Color.white);
		Add<UIWidgetColorWrapper>(Sprite("LifeUnharmSmallBar", ui).gameObject, w => w.color = Color.white);
		GameObject outerParent = Obj("OuterCircleParent", ui);
		Clip(outerParent, "OuterCircleParent", 1);
		GameObject outer = Obj("OuterCircle", outerParent, typeof(UISprite));
		Add<UIWidgetColorWrapper>(outer, w => w.color = Color.white);
		// OuterCirclePerfect was added first, so it stays OuterCircle's default clip;
		// OuterCirclePerfectFail only joins the list.
		Clip(outer, "OuterCirclePerfect", 1);
		Clip(outer, "OuterCirclePerfectFail", 1);
		Clip(Obj("LifeCenterContainer", ui), "LifeCenterContainer", 1);
		// The timer takes the time glow and fill scripts through GetComponent, so those scripts
		// must already have been added above.
		Add<EndgameUITimer>(Obj("EndGameTimer", ui, typeof(UILabel)), t =>
		{
			t.timeRunning = Color.white; t.timeOver = new Color(1, 0, 0);
			t.circleGlow = timeGlow.GetComponent<UIWidgetTintFade>(); t.circleFill = timeFill.GetComponent<UISpriteRadialFill>(); t.timeCenterContainer = center;
		});

		GameObject gathering = Obj("Gathering", ui);
		Clip(gathering, "Gathering", 1);
		Obj("GatheringLabel", gathering, typeof(UILabel), typeof(UILabelTimedCounter));
		GameObject next = Button("btnNextLevel", ui, typeof(UIButtonKeys3D), typeof(UIButtonSound3D), typeof(btnNextLevel));
		GameObject.Find("btnPlayPause").GetComponent<btnPause>().selectOnEndGame = next;
		// The end screen reuses the btnRestart script with isEndGame set; the pause menu's restart
		// leaves that flag unset.
		Button("btnEndRestart", ui, typeof(UIButtonKeys3D)).AddComponent<btnRestart>().isEndGame = true;
		Button("btnEndLevelSelect", ui, typeof(UIButtonKeys3D), typeof(btnLevelSelect));
		GameObject everyplay = Obj("EveryplayHolder", ui);
		Obj("bgEveryplayLoading", everyplay);
		Button("btnEveryplay", everyplay, typeof(btnEveryplay));
		GameObject results = Obj("Results", ui, typeof(AudioSource));
		Clip(results, "Results", 1);
		Add<EndGameAnimationControl>(results, c =>
		{
			// Both gamepad selection fields point at btnNextLevel.
			c.gathering = gathering; c.gamepadSelectOption = next; c.gamepadBonusSelectOption = next;
			c.perfectEffect = Host.Asset("Perfect Effect");
			c.perfectEffect.AddComponent<MeshRenderer>();
			// The sound fields get blank half-second clips made here.
			c.achievementSound1 = new AudioClip("achievement1", 0.5f); c.achievementSound2 = new AudioClip("achievement2", 0.5f);
			c.achievementSound3 = new AudioClip("achievement3", 0.5f); c.failedAchievementSound = new AudioClip("failed", 0.5f);
			c.perfectSound = new AudioClip("perfect", 0.5f); c.notPerfectSound = new AudioClip("notPerfect", 0.5f);
		});
	}

	/// <summary>The hints of the first two levels; TutorialEnabler hides them elsewhere.</summary>
	static void BuildTutorialUI(string level)
	{
		GameObject ui = Obj("TutorialUI", null, typeof(TutorialEnabler));
		foreach (string name in new[] { "hud_tut_window", "hud_tut_key", "tap_jump_tut_window", "hud_tut_gamepad_bg", "hud_tut_a", "hud_tut_b" })
			Sprite(name, ui);
		foreach (string name in new[] { "PanelBottomRightLabelTutorial", "PanelBottomLeftLabelTutorial", "TutorialPanel" })
			Obj(name, ui, typeof(UIPanel));
		// Each row names a sprite first and then the looping clips to put on it. For example,
		// hud_tut_device gets two tilt clips, and hud_tut_b_red gets a clip named hud_tut_a_green.
		string[][] clips = { new[] { "hud_tut_device", "hud_tut_device_tilt_right", "hud_tut_device_tilt_left" },
			new[] { "hud_tut_gamepad_joystick", "tutorial_gamepad", "tutorial_gamepad_left" },
			new[] { "hud_tut_a_green", "hud_tut_a_green" }, new[] { "hud_tut_b_red", "hud_tut_a_green" } };
		// All four square backgrounds share one looping clip name.
		foreach (string name in new[] { "bgRightSquare", "bgLeftSquare", "bgUpSquare", "bgDownSquare" })
			Clip(Sprite(name, ui).gameObject, "OnScreenMoveButtonsSquare", 1, WrapMode.Loop);
		foreach (string[] names in clips)
		{
			GameObject hint = Sprite(names[0], ui).gameObject;
			// Skip(1) drops the sprite name, so a two-name row gives one clip.
			foreach (string clip in names.Skip(1)) Clip(hint, clip, 1, WrapMode.Loop);
		}
		foreach (string name in new[] { "bgJumpAnimation", "bgDiveAnimation", "tap_jump_tut_label", "tap_dive_tut_label" })
		{
			GameObject hint = Sprite(name, ui).gameObject;
			Clip(hint, name, 1, WrapMode.Loop);
			hint.AddComponent<AnimationAccelerator>();
		}
		GameObject keyParent = Obj("tut_key_parent", ui);
		Clip(keyParent, "hud_tut_key", 1, WrapMode.Loop);
		Add<UIWidgetColorWrapper>(Sprite("hud_tut_key_arrow", keyParent).gameObject, w => w.color = Color.white);
		Obj("hud_tut_key_helper_right", ui);
		// The three helpers are rotated about z by 0, 180 and -90 degrees, so they face right,
		// left and down.
		Obj("hud_tut_key_helper_left", ui).transform.localRotation = Quaternion.Euler(0, 0, 180);
		Obj("hud_tut_key_helper_down", ui).transform.localRotation = Quaternion.Euler(0, 0, -90);
		// hud_tut_device exists only because the clips table made it a sprite above, so this Find
		// must come after that loop.
		GameObject.Find("hud_tut_device").AddComponent<TouchAnimation>();

		// Every level gets the tutorial sprites, but only ch01.lv01 and ch01.lv02 go on to get the
		// trigger zones below.
		if (level != "ch01.lv01" && level != "ch01.lv02") return;
		// hint zones: run right at the start, jump further on
		Tutorial.TutorialType[] types = { Tutorial.TutorialType.TiltRight, Tutorial.TutorialType.PressRight };
		for (int i = 0; i < types.Length; i++)
		{
			// Zone i is a root named "Tutorial " plus the enum name, placed at x = 40·i: TiltRight
			// at (0, 0, 0) and PressRight at (40, 0, 0). Each zone is a trigger of radius 10.
			GameObject zone = Obj("Tutorial " + types[i], null);
			zone.transform.position = new Vector3(i * 40, 0, 0);
			Add<SphereCollider>(zone, c => { c.isTrigger = true; c.radius = 10; });
			Tutorial.TutorialType type = types[i];
			Add<Tutorial>(zone, t =>
			{
				t.tutorialType = type;
				foreach (string field in new[] { "hud_tut_window", "hud_tut_device", "hud_tut_a_green", "hud_tut_a", "hud_tut_b_red", "hud_tut_b", "hud_tut_gamepad_bg", "hud_tut_gamepad_joystick" })
					typeof(Tutorial).GetField(field).SetValue(t, GameObject.Find(field));
				t.tutorialPanel = GameObject.Find("TutorialPanel");
			});
		}
	}
}
