// The host's part shared by the tests: a fresh engine, saved values and game state for each test,
// frames to run, keys to press, and the console lines a test reads.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Frame : IDisposable
{
	readonly StringWriter console = new StringWriter();
	readonly TextWriter original = Console.Out;

	protected Frame()
	{
		Host.Reset();
		Console.SetOut(console);
		Common.isPaused = false; Common.isOnline = false; Common.supportsGamepad = false; Common.isSoundEnabled = true;
		Common.isMusicEnabled = true; Common.deviceSupportsAccelerometer = false; Level.currentChapter = null; Level.isComplete = false;
		UICamera.selectedObject = null;
	}

	public void Dispose() { Console.SetOut(original); }

	/// <summary>What the game wrote to the console so far.</summary>
	protected string Output { get { return console.ToString(); } }

	protected static void Run(float seconds) { Host.Run(seconds, 0.02f); }

	/// <summary>Holds the keys for a number of seconds, then lets them go.</summary>
	protected static void Hold(float seconds, params KeyCode[] keys)
	{
		foreach (KeyCode k in keys) Input.SetKey(k, true);
		Run(seconds);
		foreach (KeyCode k in keys) Input.SetKey(k, false);
	}

	/// <summary>Presses and lets go of a key over two frames.</summary>
	protected static void Press(KeyCode key) { Hold(0.02f, key); Run(0.02f); }

	/// <summary>Builds a scene when it loads, and loads it.</summary>
	protected static void Load(string level, Action<string> build)
	{
		Host.sceneLoader = build;
		Host.LoadLevel(level);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
}
