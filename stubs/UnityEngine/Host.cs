// Stand-in for the engine's player loop (UnityEngine). The host's part (the example and the tests)
// uses these few calls: run one frame, the hook that builds a scene when a level load takes
// effect, registering a resource or prefab, and a reset.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Object> pendingDestroys = new List<Object>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static string pendingLevel;
		static bool loading;
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		/// <summary>Builds the scene's objects when Application.LoadLevel takes effect.</summary>
		public static Action<string> sceneLoader;
		/// <summary>Set by Application.Quit; the host's part stops.</summary>
		public static bool quitRequested;

		/// <summary>Makes a prefab: an object outside the scene that only Instantiate copies.</summary>
		public static GameObject Asset(string name)
		{
			GameObject go = new GameObject(name);
			go.isAsset = true;
			return go;
		}

		/// <summary>What Resources.Load returns for this path.</summary>
		public static void RegisterResource(string path, Object asset) { resources[path] = asset; }

		/// <summary>Loads a level at once, as a level the game starts on.</summary>
		public static void LoadLevel(string level)
		{
			pendingLevel = level;
			ApplyLoad();
		}

		/// <summary>Runs one frame of deltaTime seconds (before Time.timeScale).</summary>
		public static void Step(float deltaTime)
		{
			Time.BeginFrame(deltaTime);
			Input.BeginFrame();
			Run(null);
			if (Time.timeScale > 0)
			{
				Time.inFixedStep = true;
				Run("FixedUpdate");
				Physics.Step();
				Time.inFixedStep = false;
			}
			Run("Update");
			foreach (MonoBehaviour mb in Live<MonoBehaviour>())
			{
				foreach (Coroutine c in mb.coroutines.ToList())
					if (!mb.destroyed && mb.gameObject.live) c.Advance();
				mb.coroutines.RemoveAll(c => c.done);
			}
			foreach (Component c in components.Where(c => !c.destroyed && c.gameObject.live).ToList()) c.Tick();
			Run("LateUpdate");
			Run("OnGUI");
			foreach (Object o in pendingDestroys.ToList()) DestroyNow(o);
			pendingDestroys.Clear();
			if (pendingLevel != null) ApplyLoad();
		}

		/// <summary>Runs frames of deltaTime until seconds of game time have passed.</summary>
		public static void Run(float seconds, float deltaTime)
		{
			for (float t = 0; t < seconds - 1e-4f && !quitRequested; t += deltaTime) Step(deltaTime);
		}

		/// <summary>Forgets every object, resource, setting and saved value.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList()) go.destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			objects.Clear(); components.Clear(); pendingDestroys.Clear(); resources.Clear();
			pendingLevel = null; sceneLoader = null; quitRequested = false;
			Time.Reset(); Input.Reset(); PlayerPrefs.DeleteAll(); Screen.Reset(); SystemInfo.Reset();
			Application.loadedLevelName = ""; Physics.Reset(); UnityEngine.SocialPlatforms.Social.Reset();
		}

		static List<T> Live<T>() where T : Component
		{
			return components.OfType<T>().Where(c => !c.destroyed && c.gameObject.live).ToList();
		}

		/// <summary>Sends a frame message, starting first the scripts that have not started yet.</summary>
		static void Run(string message)
		{
			foreach (MonoBehaviour mb in Live<MonoBehaviour>())
			{
				if (!mb.enabled || mb.destroyed || !mb.gameObject.live) continue;
				if (!mb.started)
				{
					mb.started = true;
					mb.Call("Start");
					if (mb.destroyed || !mb.enabled || !mb.gameObject.live) continue;
				}
				if (message != null) mb.Call(message);
			}
		}

		internal static void Added(Component c)
		{
			components.Add(c);
			if (c.gameObject.live && !loading) Awake(c);
		}

		/// <summary>Awakes the scripts and automatic animations of an object that has just become active.</summary>
		internal static void AwakeAll(GameObject go)
		{
			if (!go.live || loading) return;
			foreach (Component c in go.components.Where(c => !c.destroyed).ToList()) Awake(c);
			foreach (Transform child in go.transform.children.ToList()) AwakeAll(child.gameObject);
		}

		/// <summary>Runs a script's Awake, or plays an animation's default clip when it plays
		/// automatically, once.</summary>
		static void Awake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			Animation anim = c as Animation;
			if (mb != null && !mb.awoken) { mb.awoken = true; mb.Call("Awake"); }
			else if (anim != null && !anim.awoken) { anim.awoken = true; if (anim.playAutomatically) anim.Play(); }
		}

		internal static Type FindType(string name)
		{
			Type type;
			if (!types.TryGetValue(name, out type))
			{
				type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException) { return new Type[0]; } })
					.First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
				types[name] = type;
			}
			return type;
		}

		internal static void DestroyNow(Object o)
		{
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (Component c in go.components) c.destroyed = true;
				go.destroyed = true;
				objects.Remove(go);
				components.RemoveAll(c => c.gameObject == null || c.destroyed);
			}
			else if (o is Component)
			{
				o.destroyed = true;
				((Component)o).gameObject.components.Remove((Component)o);
				components.Remove((Component)o);
			}
		}

		static void ApplyLoad()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToList())
				if (go.inScene && !go.transform.root.gameObject.keptOnLoad && go.transform.parent == null) DestroyNow(go);
			Application.loadedLevelName = level;
			Time.timeSinceLevelLoad = 0;
			// As in a scene load, every object exists before the first Awake runs.
			loading = true;
			try { if (sceneLoader != null) sceneLoader(level); }
			finally { loading = false; }
			foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) AwakeAll(go);
		}

		/// <summary>Copies an object with its components and children; references inside the copied
		/// tree point at the copies.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.isAsset = false;
			if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
			AwakeAll(copy);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
			// The copy stays outside the scene, so nothing awakes, until Clone has copied the fields.
			copy.isAsset = parent == null;
			copy.tag = source.tag; copy.layer = source.layer;
			map[source] = copy; map[source.transform] = copy.transform;
			if (parent != null) copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
				map[c] = copy.AddComponent(c.GetType());
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
			if (!source.activeSelf) copy.SetActive(false);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour)) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(from);
					Object reference = value as Object;
					if (reference != null && map.ContainsKey(reference)) value = map[reference];
					f.SetValue(to, value);
				}
			}
			to.Cloned();
		}
	}
}
