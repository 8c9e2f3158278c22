// The host's part shared by the tests: a fresh engine, saved values and game state for each test,
// frames to run, keys to press, and the console lines a test reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Frame : IDisposable
{
	readonly StringWriter console = new StringWriter();
	readonly TextWriter original = Console.Out;
	readonly CultureInfo culture = CultureInfo.CurrentCulture;
	static Dictionary<FieldInfo, object> startingStatics;

	protected Frame()
	{
		Host.Reset();
		Console.SetOut(console);
		// The game keeps its state in static fields: each test starts from their first values.
		if (startingStatics == null)
			startingStatics = typeof(Level).Assembly.GetTypes().Concat(new[] { typeof(UICamera) })
				.Where(t => !t.IsGenericTypeDefinition)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				.Where(f => !f.IsInitOnly && !f.IsLiteral).ToDictionary(f => f, f => f.GetValue(null));
		foreach (KeyValuePair<FieldInfo, object> field in startingStatics) field.Key.SetValue(null, field.Value);
	}

	/// <summary>Loads a level scene from the example's builder, with changes made before its Awake.</summary>
	protected static void LoadLevel(string level = "ch01.lv01", Action change = null)
	{
		Load(level, l => { if (!l.Contains(".lv")) return; LevelScene.Build(l); if (change != null) change(); });
	}

	/// <summary>Loads a level and plays its fade-in until the player has control.</summary>
	protected static GameObject Play(string level = "ch01.lv01", Action change = null)
	{
		LoadLevel(level, change);
		Run(3.1f);
		return Player3D.instance;
	}

	public void Dispose() { Console.SetOut(original); CultureInfo.CurrentCulture = culture; }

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
