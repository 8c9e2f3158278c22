// A level's start and the character's run, jump and dive from keys, gamepad and touch.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives a level through the Frame harness. Play or LoadLevel loads a level with the character,
/// and the optional change callback adds objects or sets flags during that load. Keys, joystick
/// axes and buttons, Input.touches and Input.acceleration are then fed in between Run steps. The
/// tests check the rigidbody's velocity and position, the camera and eye followers and the HUD
/// labels. Settings made before Play, such as accelerometer support and saved touch controls,
/// decide which controller is active, so they must come first.
/// </summary>
public class PlayTests : Frame
{
	[Fact]
	public void LevelFadesInResetsAndStartsTheTimer()
	{
		// The saved best time of 12.5 for ch01.lv01 appears as 12'50 in the record label.
		PlayerPrefs.SetFloat("LevelTime_ch01.lv01", 12.5f);
		LoadLevel();
		Run(0.1f);
		// At 0.1 s the overlay is opaque and the level has not started. Holding right for 2.8 s
		// more leaves the character at the origin.
		Assert.Equal(1, CameraFade.screenOverlayColor.a);
		Assert.False(Level.isStarted);
		Hold(2.8f, KeyCode.RightArrow);
		Assert.Equal(Vector3.zero, Player3D.instance.transform.position);
		// The level starts before 3.1 s, with the overlay almost clear.
		Run(0.2f);
		Assert.True(Level.isStarted);
		Assert.True(CameraFade.screenOverlayColor.a < 0.05f);
		// At 0.94 s later the timer reads 01'00 in the same seconds'hundredths form, and the goal
		// reads 60'00.
		Run(0.94f);
		Assert.Equal("01'00", Get<UILabel>("Timer").text);
		Assert.Equal("60'00", Get<UILabel>("TimeGoal").text);
		Assert.Equal("(+)01-01", Get<UILabel>("CurrentLevel").text);
		Assert.Equal("12'50", Get<UILabel>("CurrentLevelRecordTime").text);
		Assert.Equal(Color.white, Get<UILabel>("Timer").color);
		// Lowering timeGoal to 1.5 while the timer is near 1 s turns it red after 0.6 s more.
		Get<UITimer>("Timer").timeGoal = 1.5f;
		Run(0.6f);
		Assert.Equal(new Color(1, 0, 0), Get<UILabel>("Timer").color);
	}

	[Fact]
	public void KeysRunJumpAndDive()
	{
		GameObject character = Play();
		// One second of right gives an x velocity between 30 and 60 and sets movingRightByItself.
		// The camera keeps 15 units ahead of the character and the background 0.15.
		Hold(1, KeyCode.RightArrow);
		Assert.InRange(character.rigidbody.velocity.x, 30, 60);
		Assert.True(InputHandler.movingRightByItself);
		Assert.Equal(character.transform.position.x + 15, Find("Main Camera").transform.position.x, 1);
		Assert.Equal(character.transform.position.x + 0.15f, Find("CharacterBackground").transform.position.x, 1);
		Assert.Equal(character.transform.position.y, Find("CharacterFollowerForEyes").transform.position.y, 1);

		// Holding up gives a y velocity of 19 to 20 after 0.04 s and 40 to 45 after 0.24 s, so the
		// jump keeps rising while held.
		Input.SetKey(KeyCode.UpArrow, true);
		Run(0.04f);
		Assert.InRange(character.rigidbody.velocity.y, 19, 20);
		Run(0.2f);
		Assert.InRange(character.rigidbody.velocity.y, 40, 45);
		Input.SetKey(KeyCode.UpArrow, false);
		Run(0.1f);
		Assert.InRange(Find("MovingEyes").transform.localPosition.y, 1.4f, 3f);

		// Down dives at once: the y velocity is about -155 with at most 10 units lost in the step,
		// then about -80 after 0.6 s. The jump and dive sounds play in that order.
		float beforeDive = character.transform.position.y;
		Press(KeyCode.DownArrow);
		Run(0.02f);
		Assert.InRange(character.rigidbody.velocity.y, -156, -155);
		Assert.InRange(beforeDive - character.transform.position.y, 0, 10);
		Assert.Equal(new[] { "jump", "dive" }, character.audio.played.Select(c => c.name));
		Run(0.6f);
		Assert.InRange(character.rigidbody.velocity.y, -81, -80);

		// Running left turns the head to 180 degrees about y.
		Hold(2, KeyCode.LeftArrow);
		Assert.True(character.rigidbody.velocity.x < 0);
		Assert.Equal(180, Find("Head").transform.eulerAngles.y, 0);
	}

	[Fact]
	public void GamepadRunsJumpsAndDropsTheKeyboard()
	{
		Input.joystickNames = new[] { "Gamepad" };
		// A joystick name and supportsGamepad set in the change callback enable pad input: axis 1
		// runs, button 0 jumps and button 1 dives.
		GameObject character = Play(change: () => Common.supportsGamepad = true);
		Input.SetJoystickAxis(1, 1);
		Run(1);
		Assert.True(character.rigidbody.velocity.x > 30);
		Input.SetJoystickAxis(1, 0);
		Hold(0.2f, KeyCode.JoystickButton0);
		Assert.True(character.rigidbody.velocity.y > 40);
		Press(KeyCode.JoystickButton1);
		Run(0.02f);
		Assert.InRange(character.rigidbody.velocity.y, -156, -155);

		Input.SetKey(KeyCode.RightArrow, true);
		Run(0.1f);
		Assert.True(InputHandler.movingRight);
		// Button 2 clears movingRight while the right arrow is still held, hides the jump panel
		// and disables the accelerometer controller.
		Press(KeyCode.JoystickButton2);
		Assert.False(InputHandler.movingRight);
		Assert.Equal(0, Get<UIPanel>("Panel BottomRight Jump").alpha);
		Assert.False(character.GetComponent<AccelerometerController>().enabled);
	}

	[Fact]
	public void OnScreenButtonsRunAndJump()
	{
		SystemInfo.supportsAccelerometer = true;
		PlayerPrefsX.SetBool("isTouchControlsEnabled", true);
		// Saved touch controls with accelerometer support show the bottom right panel. The
		// on-screen buttons are driven by OnPress while a stationary touch is present.
		GameObject character = Play();
		Assert.Equal(1, Get<UIPanel>("Panel BottomRight").alpha);
		Input.touches = new[] { new Touch { position = new Vector2(100, 100), phase = TouchPhase.Stationary } };
		Find("btnRight").SendMessage("OnPress", true);
		Run(1);
		Assert.True(character.rigidbody.velocity.x > 30);
		Find("btnRight").SendMessage("OnPress", false);
		Find("btnUp").SendMessage("OnPress", true);
		Run(0.2f);
		Assert.True(character.rigidbody.velocity.y > 40);
		Find("btnUp").SendMessage("OnPress", false);
		Find("btnDown").SendMessage("OnPress", true);
		Run(0.06f);
		Assert.InRange(character.rigidbody.velocity.y, -156, -155);
	}

	[Fact]
	public void ScreenHalvesJumpAndDiveAndTiltSteersByItsBands()
	{
		SystemInfo.supportsAccelerometer = true;
		GameObject character = Play();
		// A touch beginning at x 900 jumps, one at x 100 dives, and one at (900, 630) gives a
		// downward velocity.
		Input.touches = new[] { new Touch { position = new Vector2(900, 100), phase = TouchPhase.Began } };
		Run(0.04f);
		Assert.InRange(character.rigidbody.velocity.y, 19, 20);
		Input.touches = new[] { new Touch { position = new Vector2(900, 100), phase = TouchPhase.Ended } };
		Run(0.02f);
		Input.touches = new[] { new Touch { position = new Vector2(100, 100), phase = TouchPhase.Began } };
		Run(0.02f);
		Input.touches = new[] { new Touch { position = new Vector2(100, 100), phase = TouchPhase.Ended } };
		Run(0.04f);
		Assert.InRange(character.rigidbody.velocity.y, -156, -155);
		Input.touches = new[] { new Touch { position = new Vector2(900, 630), phase = TouchPhase.Began } };
		Run(0.02f);
		Assert.True(character.rigidbody.velocity.y < 0);
		Input.touches = new Touch[0];

		// Velocity is reset before each tilt. An x of 0.5 gives 1200 * 0.03 = 36, -0.1 gives -400
		// * 0.03 = -12, and 0.04 gives no push, each within one 0.02 s step.
		character.rigidbody.velocity = Vector3.zero;
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Run(0.02f);
		Assert.Equal(1200 * 0.03f, character.rigidbody.velocity.x, 1);
		character.rigidbody.velocity = Vector3.zero;
		Input.acceleration = new Vector3(-0.1f, 0, 0);
		Run(0.02f);
		Assert.Equal(-400 * 0.03f, character.rigidbody.velocity.x, 1);
		character.rigidbody.velocity = Vector3.zero;
		Input.acceleration = new Vector3(0.04f, 0, 0);
		Run(0.02f);
		Assert.Equal(0, character.rigidbody.velocity.x);
	}

	[Fact]
	public void SwitchingTouchTypeInGameSavesItAndSwapsTheControllers()
	{
		SystemInfo.supportsAccelerometer = true;
		GameObject character = Play(change: () =>
		{
			LevelScene.Obj("ButtonController", null, typeof(UIButton), typeof(IngameChangeTouchType));
			LevelScene.Obj("Icon", Find("ButtonController"), typeof(UISprite), typeof(ButtonControllerTypeDisplay));
		});
		// Without saved touch controls the icon starts as main_btn_control2. A click saves true,
		// shows main_btn_control and disables the accelerometer controller, and a right-side touch
		// then moves the character down.
		Assert.Equal("main_btn_control2", Get<UISprite>("Icon").spriteName);
		Find("ButtonController").SendMessage("OnClick");
		Assert.True(PlayerPrefsX.GetBool("isTouchControlsEnabled"));
		Assert.Equal("main_btn_control", Get<UISprite>("Icon").spriteName);
		Assert.False(character.GetComponent<AccelerometerController>().enabled);
		Input.touches = new[] { new Touch { position = new Vector2(900, 100), phase = TouchPhase.Began } };
		Run(0.04f);
		Assert.True(character.rigidbody.velocity.y < 0);
		Input.touches = new Touch[0];

		// A second click saves false, re-enables the accelerometer controller and shows the jump
		// panel.
		Find("ButtonController").SendMessage("OnClick");
		Assert.False(PlayerPrefsX.GetBool("isTouchControlsEnabled"));
		Assert.True(character.GetComponent<AccelerometerController>().enabled);
		Assert.Equal(1, Get<UIPanel>("Panel BottomRight Jump").alpha);
	}

	[Fact]
	public void TheEyesBlinkTogether()
	{
		Play();
		// blinkType 2 makes all three eyes play blink2 in one step. The next step resets blinkType
		// to 0 and every helper flag to false.
		CharacterSpriteEyes.blinkType = 2;
		Run(0.02f);
		foreach (string eye in new[] { "Eye1", "Eye2", "Eye3" })
			Assert.Equal("blink2", Get<PackedSprite>(eye).playingAnimation);
		Run(0.02f);
		Assert.Equal(0, CharacterSpriteEyes.blinkType);
		Assert.False(CharacterEye1.blinkTypeHelper || CharacterEye2Blinks.blinkTypeHelper || CharacterEye3Blinks.blinkTypeHelper);
		CharacterSpriteEyes.blinkType = 3;
		Run(0.02f);
		Assert.True(Find("EyesRotating").animation.IsPlaying("eyesRotating"));
		// With one life Eye2 is hidden while Eye1 stays visible, and raising lives to 2 plays
		// eyeRespawn on Eye2.
		Player3D.lives = 1;
		Run(0.02f);
		Assert.False(Find("Eye2").renderer.enabled);
		Assert.True(Find("Eye1").renderer.enabled);
		Player3D.lives = 2;
		Run(0.02f);
		Assert.True(Find("Eye2").animation.IsPlaying("eyeRespawn"));
	}
}
