// Stand-in for the engine's services (UnityEngine): Time, PlayerPrefs, Screen, SystemInfo,
// Application, Resources and Debug. The host's part sets the device state (screen size, system
// info) through their plain static fields.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		static float frameDelta;
		internal static bool inFixedStep;
		public static float time { get; private set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
		/// <summary>The frame's time scaled by timeScale; the fixed step inside FixedUpdate.</summary>
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }

		internal static void BeginFrame(float dt)
		{
			frameDelta = dt * timeScale;
			time += frameDelta;
			timeSinceLevelLoad += frameDelta;
			realtimeSinceStartup += dt;
			frameCount++;
		}
		internal static void Reset()
		{
			frameDelta = time = timeSinceLevelLoad = realtimeSinceStartup = 0;
			frameCount = 0; fixedDeltaTime = 0.02f; timeScale = 1; inFixedStep = false;
		}
	}

	/// <summary>The saved values, kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Save writes nothing here, unlike Unity, which writes the values to disk.
		/// </summary>
		public static void Save() { }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width = 960, height = 640;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		internal static void Reset() { width = 960; height = 640; orientation = ScreenOrientation.LandscapeLeft; sleepTimeout = SleepTimeout.SystemSetting; }
	}

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class SystemInfo
	{
		public static bool supportsAccelerometer;
		public static string deviceModel = "PC";
		public static DeviceType deviceType = DeviceType.Desktop;
		public static string operatingSystem = "Linux";
		internal static void Reset() { supportsAccelerometer = false; deviceModel = "PC"; deviceType = DeviceType.Desktop; operatingSystem = "Linux"; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int targetFrameRate = -1;
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		/// <summary>
		/// Quit only prints and sets Host.quitRequested, and OpenURL below only prints, where Unity
		/// closes the player and opens the URL.
		/// </summary>
		public static void Quit() { Console.WriteLine("Application.Quit"); Host.quitRequested = true; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Resources
	{
		public static Object Load(string path) { Object o; return Host.resources.TryGetValue(path, out o) ? o : null; }
		public static Object Load(string path, Type type) { Object o = Load(path); return type.IsInstanceOfType(o) ? o : null; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		/// <summary>
		/// Break and DrawRay do nothing here, whereas in the Unity editor Break pauses play and
		/// DrawRay draws a line in the Scene view.
		/// </summary>
		public static void Break() { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
