// Stand-in for the engine's Input (UnityEngine). Keys held, joystick names and axes, touches and
// acceleration are set by the host's part; key presses and releases come from the change in held
// keys between frames. Axis and button names are read from the game's input settings,
// ProjectSettings/InputManager.txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), previous = new HashSet<KeyCode>(),
			down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly Dictionary<int, float> joystickAxes = new Dictionary<int, float>();
		static Dictionary<string, string[]> settings;

		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];
		public static string[] joystickNames = new string[0];

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static string[] GetJoystickNames() { return joystickNames; }

		/// <summary>Holds or releases a key (the host's part).</summary>
		public static void SetKey(KeyCode key, bool isHeld) { if (isHeld) held.Add(key); else held.Remove(key); }
		public static void SetJoystickAxis(int axis, float value) { joystickAxes[axis] = value; }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool anyKeyDown { get { return down.Count > 0; } }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }

		public static float GetAxisRaw(string axisName)
		{
			string[] binding = Binding(axisName);
			if (binding[0] == "axis")
			{
				float value;
				return joystickAxes.TryGetValue(int.Parse(binding[1]), out value) ? value : 0;
			}
			// A key binding gives only 0 or 1 here. Unity's raw axis also gives -1 for its
			// negative button.
			return Keys(binding).Any(held.Contains) ? 1 : 0;
		}
		/// <summary>
		/// Unlike Unity, GetAxis applies no smoothing here and always equals GetAxisRaw.
		/// </summary>
		public static float GetAxis(string axisName) { return GetAxisRaw(axisName); }
		public static bool GetButton(string buttonName) { return Keys(Binding(buttonName)).Any(held.Contains); }
		public static bool GetButtonDown(string buttonName) { return Keys(Binding(buttonName)).Any(down.Contains); }
		public static bool GetButtonUp(string buttonName) { return Keys(Binding(buttonName)).Any(up.Contains); }

		static IEnumerable<KeyCode> Keys(string[] binding) { return binding.Select(k => (KeyCode)Enum.Parse(typeof(KeyCode), k)); }

		static string[] Binding(string name)
		{
			if (settings == null)
			{
				settings = new Dictionary<string, string[]>();
				foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "InputManager.txt")))
				{
					int eq = line.IndexOf('=');
					if (line.StartsWith("#") || eq < 0) continue;
					settings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				}
			}
			string[] binding;
			if (!settings.TryGetValue(name, out binding)) throw new ArgumentException("Input Axis " + name + " is not setup.");
			return binding;
		}

		internal static void BeginFrame()
		{
			down.Clear(); up.Clear();
			down.UnionWith(held.Except(previous));
			up.UnionWith(previous.Except(held));
			previous.Clear(); previous.UnionWith(held);
		}
		internal static void Reset()
		{
			held.Clear(); previous.Clear(); down.Clear(); up.Clear(); joystickAxes.Clear();
			acceleration = Vector3.zero; touches = new Touch[0]; joystickNames = new string[0];
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		RightShift = 303, LeftShift = 304, Menu = 319,
		Mouse0 = 323, Mouse1, Mouse2,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
		JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11,
		JoystickButton12, JoystickButton13, JoystickButton14, JoystickButton15, JoystickButton16, JoystickButton17,
		JoystickButton18, JoystickButton19
	}
}
