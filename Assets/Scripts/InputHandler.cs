/*
 * Turns player input into velocity changes on the character's rigidbody. Update polls the static
 * list of InputController objects and latches intent flags for moving left or right, jump held and
 * dive requested. FixedUpdate then caps fall speed and consumes those flags in checkMovement, so
 * presses made between physics steps still take effect. checkInputType removes the keyboard
 * controller or adds it back when touch, gamepad or keyboard input first appears. Both loops do
 * nothing once the level is complete or the player is dead.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

[AddComponentMenu("Scripts/Character/InputHandler")]
public class InputHandler : MonoBehaviour
{
	public int forceMultiplier = 12;
	/// <summary>
	/// Used during the long-jump window of jump: as an upward velocity outside vents, or as an
	/// impulse added on each physics step inside vents.
	/// </summary>
	public int jumpForce = 200000;
	public int lowJumpForce = 45;
	/// <summary>
	/// Applied as a downward velocity. Unless a collision slows the body first, the next
	/// limitFallSpeed finds it below -maxDiveSpeed, clamps it and ends the dive.
	/// </summary>
	public int diveForce = 400000;
	public bool isConstantJump = true;
	public bool isConstantDive = true;
	public bool isDiveBreakable = true;
	public float maxFallSpeed = 80;
    public float maxDiveSpeed = 155;
	/// <summary>
	/// Seconds after timeOfLastDive, measured on Time.timeSinceLevelLoad, after which
	/// limitFallSpeed ends a dive.
	/// </summary>
	public float diveDuration = .5f;
    public int keyBoardMoveSpeed = 2000;
    /// <summary>
    /// Lerp rate for rightward movement, which Start raises to 2.3 in runnerMode; leftward movement
    /// always uses 1.5.
    /// </summary>
    private float accelerationSpeed = 1.5f;
    /// <summary>
    /// One-shot latches, so the keyboard controller is removed or re-added once per switch rather
    /// than every frame; each latch re-arms the other.
    /// </summary>
    private bool checkTouch = true;
    private bool checkKeyboard = true;

    public delegate void EventHandler();
    public event EventHandler OnJump;
    public event EventHandler OnDive;

    public bool isDiving;
    private float timeOfLastDive;
    public string targetScene;
    public static volatile bool isInputEnabled = true;
    /// <summary>
    /// Set on the low-jump step of a press and cleared only when jump is released, so holding the
    /// button never restarts the low jump.
    /// </summary>
    private bool isLowJumpComplete;
    private bool isDiveCalled;
    private float timeOfJump;
    public bool stopAfterDive;
    public bool runnerMode;

    public static bool movingRight;
    public static bool movingLeft;
    /// <summary>
    /// Follow the actual horizontal velocity, not input, and switch only past ±2, so slow movement
    /// keeps the last direction.
    /// </summary>
    public static bool movingLeftByItself;
    public static bool movingRightByItself;
    public bool isJumpCalled;
    public bool isSliding;

    public static volatile bool isTouchControlsEnabled;
    public static TouchType touchType;
    /// <summary>
    /// Static, so Start replaces it with a fresh keyboard and handheld pair whenever an
    /// InputHandler starts.
    /// </summary>
    private static List<InputController> inputControllers;
    /// <summary>
    /// Set by a long-jump impulse inside a vent; if the body leaves the vent within the same
    /// window, the outside-vent boost is then skipped.
    /// </summary>
    private bool longJumpedInsideVent;
    /// <summary>
    /// Set by dive to shut the long-jump window until the next jump press clears it.
    /// </summary>
    private bool diveLongJumpBreaker;

    public void Awake()
    {
        isTouchControlsEnabled = PlayerPrefsX.GetBool("isTouchControlsEnabled");
        if (isTouchControlsEnabled)
        {
            touchType = TouchType.touchKeys;
        }
        else
        {
            touchType = TouchType.tilt;
        }
    }


    void Start()
    {
        isDiving = false;

        List<InputController> inputs = new List<InputController>();
        inputs.Add(new KeyboardController());
        inputs.Add(new HandheldController());
        inputControllers = inputs;

        if (!Common.supportsGamepad)
        {
            if (isTouchControlsEnabled)
            {
                TouchButtonController.showTouchControls();
            }
            else
            {
                TouchButtonController.hideTouchControls(true);
            }
        }
        if (runnerMode)
        {
            accelerationSpeed = 2.3f;
        }
    }

    public static void removeControllerType(System.Type inputType)
    {
        // Matches the exact runtime type, so subclasses of inputType stay in the list.
        inputControllers.RemoveAll(input => input.GetType() == inputType);
    }

    public static void addInput(InputController control)
    {
        inputControllers.Add(control);
    }


    void FixedUpdate()
    {
        if (Level.isComplete || Player3D.isDead)
            return;

        // Inside a vent there is no fall cap, and any dive is cancelled.
        if (!Common.isInsideVent)
        {
            limitFallSpeed();
        }
        else
        {
            isDiving = false;
        }

        checkMovement();
        // Cleared here so that only OnCollisionStay from the coming physics step can set it again;
        // it then stays true until the next FixedUpdate ends.
        isSliding = false;
    }

    void Update()
    {
        if (Level.isComplete || Player3D.isDead)
            return;

        checkInputType();
        if (!Common.isPaused)
        {
            checkInput();
        }
    }


    void checkInputType()
    {
        // The first touch drops the keyboard controller, and checkTouch stays false until a
        // keyboard key re-arms it.
        if (Input.touchCount > 0 && checkTouch)
        {
            checkTouch = false;
            checkKeyboard = true;
            removeControllerType(typeof(KeyboardController));
        }

        // Any joystick button from 0 to 19 pressed this frame drops the keyboard controller. It
        // also hides touch controls or disables the on-screen jump buttons and the accelerometer,
        // depending on the touch setting.
        if (isControllerInputStarted())
        {
            removeControllerType(typeof(KeyboardController));
            if (isTouchControlsEnabled)
            {
                TouchButtonController.hideTouchControls(false);
            }
             else
            {
                IngamePanelManager.instance.disablePanelsOnScreenJumpButtons();
                Player3D.instance.GetComponent<AccelerometerController>().enabled = false;
            }
        }

        // The keyboard controller returns on the first WASD or arrow press after touch or gamepad
        // input.
        if (isKeyboardInputStarted() && checkKeyboard)
        {
            checkTouch = true;
            checkKeyboard = false;
            addInput(new KeyboardController());
        }

        if (isControllerInputStarted())
        {
            checkKeyboard = true;
        }
    }


    void checkInput()
    {
        // Release checks run before press checks, so if one controller reports a release and
        // another a press in the same frame, the flag ends up true.
        if (inputControllers.Any(c => c.isTryingMovingLeftEnded()))
        {
            movingLeft = false;
        }
        if (inputControllers.Any(c => c.isTryingMovingRightEnded()))
        {
            movingRight = false;
        }

        if (inputControllers.Any(c => c.isTryingMovingLeft()))
        {
            movingLeft = true;
        }
        if (inputControllers.Any(c => c.isTryingMovingRight()))
        {
            movingRight = true;
        }

        // Releasing jump re-arms the low jump. isJumpCalled stays true while the button is held,
        // so FixedUpdate calls jump on every step until release.
        if (inputControllers.Any(c => c.isTryingJumpingEnded()))
        {
            isLowJumpComplete = false;
            isJumpCalled = false;
        }
        if (inputControllers.Any(c => c.isTryingJumping()))
        {
            isJumpCalled = true;
        }
        if (inputControllers.Any(c => c.isTryingDiving()))
        {
            isDiveCalled = true;
        }
    }


    /// <summary>
    /// Each step moves x velocity part of the way toward ±keyBoardMoveSpeed: with fixedDeltaTime
    /// 0.02 and rate 1.5 the fraction is 0.03, so from rest the first step gives 60. Runner mode
    /// ignores left and always pushes right.
    /// </summary>
    void checkMovement()
    {
        if (movingLeft && !runnerMode)
        {
            rigidbody.velocity = new Vector3(Mathf.Lerp(rigidbody.velocity.x, -keyBoardMoveSpeed, Time.fixedDeltaTime * 1.5f),
                                            rigidbody.velocity.y, rigidbody.velocity.z);
        }

        if (movingRight ||runnerMode)
        {
            rigidbody.velocity = new Vector3(Mathf.Lerp(rigidbody.velocity.x, keyBoardMoveSpeed, Time.fixedDeltaTime * accelerationSpeed),
                                             rigidbody.velocity.y, rigidbody.velocity.z);
        }

        if (rigidbody.velocity.x > 2f)
        {
            movingLeftByItself = false;
            movingRightByItself = true;
        }
        if (rigidbody.velocity.x < -2f)
        {
            movingLeftByItself = true;
            movingRightByItself = false;
        }

        if (isJumpCalled)
        {
            jump();
        }

        if (isDiveCalled)
        {
            dive();
            isDiveCalled = false;
        }
    }

    private void limitFallSpeed()
    {
        // The cap is -maxDiveSpeed while diving and -maxFallSpeed otherwise; for example, a normal
        // fall at -95 is set to -80.
        var fallSpeed = -(isDiving ? maxDiveSpeed : maxFallSpeed);
        // A dive also ends on timeout: once diveDuration has passed, y velocity is forced to
        // -maxDiveSpeed even if the body is falling slower, and isDiving clears.
        if (rigidbody.velocity.y < fallSpeed || (isDiving && Time.timeSinceLevelLoad - timeOfLastDive > diveDuration))
        {
            rigidbody.velocity = new Vector3(rigidbody.velocity.x, fallSpeed, rigidbody.velocity.z);
            if (isDiving)
            {
                isDiving = false;
                if (stopAfterDive)
                    stopInY();
            }
        }
    }

    /// <summary>
    /// Runs on every physics step while jump is held, in two phases. The first step sets the low
    /// jump; then, from 0.1 to 0.3 seconds after the press, the long jump adds height. Held steps
    /// outside that window do nothing.
    /// </summary>
    private void jump()
    {
        if (isDiving && !isDiveBreakable)
            return;

        // initial low jump
        if (!isLowJumpComplete)
        {
            isDiving = false;
            diveLongJumpBreaker = false;
            isLowJumpComplete = true;
            timeOfJump = Time.time;
            longJumpedInsideVent = false;

            // if constant jump and not the vent, we reset the velocity to zero every time we initiate a jump
            if (isConstantJump && !Common.isInsideVent)
                stopInY();
			
            if (Common.isInsideVent)
            {
                // Inside a vent the low jump only raises vertical speed and never lowers a faster
                // rise.
                if (rigidbody.velocity.y < lowJumpForce)
                {
                    rigidbody.velocity = new Vector3(rigidbody.velocity.x, lowJumpForce, rigidbody.velocity.z);
                }
            }
            else
				
            {
                rigidbody.velocity = new Vector3(rigidbody.velocity.x, lowJumpForce, rigidbody.velocity.z);
            }
            if (OnJump != null)
            {
                OnJump();
            }
        }
        else if (Time.time > timeOfJump + .1 && Time.time < timeOfJump + .3 && !diveLongJumpBreaker)
        {
            if (Common.isInsideVent)
            {
                longJumpedInsideVent = true;
                // The impulse is added on every step of the window, so a vent long jump builds up
                // force for as long as jump is held.
                rigidbody.AddForce(0, jumpForce, 0, ForceMode.Impulse);
            }
            else if (!longJumpedInsideVent)
            {
                if (jumpForce > rigidbody.velocity.y)
                {
                    rigidbody.velocity = new Vector3(rigidbody.velocity.x, jumpForce, rigidbody.velocity.z);
                }
            }
        }
    }

    void dive()
    {
        if (isConstantDive)
            stopInY();

        diveLongJumpBreaker = true;
        isDiving = true;
        timeOfLastDive = Time.timeSinceLevelLoad;
        rigidbody.velocity = new Vector3(rigidbody.velocity.x, -diveForce, rigidbody.velocity.z);

        if (OnDive != null)
            OnDive();
    }

    void stopInY()
    {
        rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, rigidbody.velocity.z);
    }

    public static bool isControllerInputStarted()
    {
        return (Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.JoystickButton1) || Input.GetKeyDown(KeyCode.JoystickButton2) || Input.GetKeyDown(KeyCode.JoystickButton3)
            || Input.GetKeyDown(KeyCode.JoystickButton4) || Input.GetKeyDown(KeyCode.JoystickButton5) || Input.GetKeyDown(KeyCode.JoystickButton6) || Input.GetKeyDown(KeyCode.JoystickButton7) || Input.GetKeyDown(KeyCode.JoystickButton8) || Input.GetKeyDown(KeyCode.JoystickButton9)
            || Input.GetKeyDown(KeyCode.JoystickButton10) || Input.GetKeyDown(KeyCode.JoystickButton11) || Input.GetKeyDown(KeyCode.JoystickButton12) || Input.GetKeyDown(KeyCode.JoystickButton13) || Input.GetKeyDown(KeyCode.JoystickButton14)
            || Input.GetKeyDown(KeyCode.JoystickButton15) || Input.GetKeyDown(KeyCode.JoystickButton16) || Input.GetKeyDown(KeyCode.JoystickButton17) || Input.GetKeyDown(KeyCode.JoystickButton18) || Input.GetKeyDown(KeyCode.JoystickButton19));
    }

    public static bool isKeyboardInputStarted()
    {
        return (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.W)
            || Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow));
    }

    /// <summary>
    /// True while "X axis" is beyond ±0.3 or Down is held, or on the frame Up, Right or Left is
    /// pressed.
    /// </summary>
    public static bool isMovingWithKeysOrGamepad()
    {
        return (Input.GetAxisRaw("X axis") < -.3 || Input.GetAxisRaw("X axis") > .3
            || Input.GetKey(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.LeftArrow));
    }

    public static bool isControllerInputFinished()
    {
        return (Input.GetKeyUp(KeyCode.JoystickButton0) || Input.GetKeyUp(KeyCode.JoystickButton1) || Input.GetKeyUp(KeyCode.JoystickButton2) || Input.GetKeyUp(KeyCode.JoystickButton3)
            || Input.GetKeyUp(KeyCode.JoystickButton4) || Input.GetKeyUp(KeyCode.JoystickButton5) || Input.GetKeyUp(KeyCode.JoystickButton6) || Input.GetKeyUp(KeyCode.JoystickButton7) || Input.GetKeyUp(KeyCode.JoystickButton8) || Input.GetKeyUp(KeyCode.JoystickButton9)
            || Input.GetKeyUp(KeyCode.JoystickButton10) || Input.GetKeyUp(KeyCode.JoystickButton11) || Input.GetKeyUp(KeyCode.JoystickButton12) || Input.GetKeyUp(KeyCode.JoystickButton13) || Input.GetKeyUp(KeyCode.JoystickButton14)
            || Input.GetKeyUp(KeyCode.JoystickButton15) || Input.GetKeyUp(KeyCode.JoystickButton16) || Input.GetKeyUp(KeyCode.JoystickButton17) || Input.GetKeyUp(KeyCode.JoystickButton18) || Input.GetKeyUp(KeyCode.JoystickButton19));
    }

    void OnCollisionStay(Collision other)
    {
        // Only the first contact point is checked; an upward-facing normal means the body rests on
        // a surface below it.
        var normal = other.contacts[0].normal;
        if (normal.y > 0)
            isSliding = true;
        
        if (normal.y < 0){
        }
    }

    /// <summary>
    /// Clears intent and movement flags, including the static ones shared by all instances, so the
    /// next run starts with no input held.
    /// </summary>
    public void reset()
    {
        isJumpCalled = false;
        isSliding = false;
        isLowJumpComplete = false;
        isDiving = false;
        isDiveCalled = false;
        movingLeft = false;
        movingRight = false;
        movingLeftByItself = false;
        movingRightByItself = false;
    }
}
