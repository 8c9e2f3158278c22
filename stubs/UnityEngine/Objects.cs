// Stand-in for the engine's object model (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour and the messages the engine sends to scripts. The frame that drives them is in
// Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : (object)a == (object)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object o) { if (o) Host.pendingDestroys.Add(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keptOnLoad = true;
		}
		public static Object Instantiate(Object original) { return Host.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Clone(original, position, rotation);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad, isAsset;
		bool activeSelfField = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Host.objects.Add(this);
			AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return activeSelfField; } }
		public bool activeInHierarchy { get { return activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.isAsset; } }
		internal bool live { get { return inScene && activeInHierarchy; } }

		public void SetActive(bool value)
		{
			activeSelfField = value;
			if (value) Host.AwakeAll(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Host.FindType(className)); }
		public Component AddComponent(Type type)
		{
			// The RequireComponent attribute is ignored here, unlike Unity, which also adds the
			// components it names.
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Host.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public Component GetComponent(string className) { return GetComponent(Host.FindType(className)); }
		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren(typeof(T)).Cast<T>().ToArray(); }
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			Collect(this, type, found);
			return found.ToArray();
		}
		static void Collect(GameObject go, Type type, List<Component> found)
		{
			if (!go.activeInHierarchy) return;
			found.AddRange(go.components.Where(c => !c.destroyed && type.IsInstanceOfType(c)));
			foreach (Transform child in go.transform.children.ToList()) Collect(child.gameObject, type, found);
		}

		/// <summary>Calls the named method on every script of this object; private methods too, and a
		/// handler without a parameter is called without the argument.</summary>
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			// Scripts get the message even when the object is inactive, unlike Unity, which sends
			// no messages to inactive objects.
			foreach (Component c in components.ToList())
				if (c is MonoBehaviour && !c.destroyed) received |= ((MonoBehaviour)c).Receive(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SampleAnimation(AnimationClip clip, float time)
		{
			Animation anim = GetComponent<Animation>();
			// Only the state's time is set, and nothing is posed, unlike Unity, which applies the
			// clip's pose at that time to the object.
			if (anim != null && clip != null) anim[clip.name].time = time;
		}

		/// <summary>Finds an active object by name, or by a path such as "Button 01/Time".</summary>
		public static GameObject Find(string path)
		{
			// The leading slash is trimmed and the path is matched from its last name upward, so
			// "/A/B" also finds a B under A when A is not a root, unlike Unity, where a leading
			// "/" means A must be a root.
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject go in Host.objects.ToList())
			{
				if (!go.live || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.transform;
				int i = parts.Length - 2;
				while (i >= 0 && t.parent != null && t.parent.name == parts[i]) { t = t.parent; i--; }
				if (i < 0) return go;
			}
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.objects.Where(g => g.live && g.tag == tag).ToArray(); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string className) { return gameObject.GetComponent(className); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Camera camera { get { return gameObject.camera; } }

		/// <summary>Engine-side work each frame (animation, audio), run after Update.</summary>
		internal virtual void Tick() { }
		/// <summary>Called on a copy made by Instantiate, after its fields were copied.</summary>
		internal virtual void Cloned() { }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field, so changing it sends no OnEnable or OnDisable here, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		internal static MethodInfo[] Methods(Type type, string name)
		{
			MethodInfo[] found;
			if (!methods.TryGetValue((type, name), out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition()) && m.GetParameters().Length <= 1)
							list.Add(m);
				methods[(type, name)] = found = list.ToArray();
			}
			return found;
		}

		internal bool Receive(string name, object value)
		{
			MethodInfo[] found = Methods(GetType(), name);
			if (found.Length == 0) return false;
			return Send(found.FirstOrDefault(x => x.GetParameters().Length == (value == null ? 0 : 1)) ?? found[0], value);
		}

		/// <summary>Runs an engine message such as Update; false when the script has none.</summary>
		internal bool Call(string name)
		{
			return Send(Methods(GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0), null);
		}

		/// <summary>Calls the method (without the argument when it takes none) and runs a returned
		/// routine as a coroutine.</summary>
		bool Send(MethodInfo m, object value)
		{
			if (m == null) return false;
			object result = Invoke(m, value);
			if (result is IEnumerator) StartCoroutine((IEnumerator)result);
			return true;
		}

		object Invoke(MethodInfo m, object value) { return m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(routine);
			coroutines.Add(c);
			c.Advance();
			return c;
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			return StartCoroutine((IEnumerator)Invoke(Methods(GetType(), methodName).First(), value));
		}
		public void StopAllCoroutines() { coroutines.Clear(); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		readonly IEnumerator routine;
		float resumeAt;
		internal bool done;
		internal Coroutine(IEnumerator routine) { this.routine = routine; }

		/// <summary>Resumes the routine once its wait is over.</summary>
		internal void Advance()
		{
			if (done || Time.time < resumeAt) return;
			if (!routine.MoveNext()) { done = true; return; }
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			// Only WaitForSeconds delays the routine. A yielded Coroutine is not waited on in this
			// stub, unlike Unity, which resumes only once that coroutine has finished.
			resumeAt = wait != null ? Time.time + wait.seconds : 0;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
