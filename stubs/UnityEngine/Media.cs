// Stand-in for the engine's animation, audio and rendering components (UnityEngine), kept plain:
// named animation states advance and stop at their end, an animation that plays automatically
// starts its default clip when its object first becomes active, an audio source plays a clip for its
// length, and renderers, materials, trails, lines and particles keep the values set on them.
// A clip or sound that a scene did not give is a blank placeholder of length 0.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimationState
	{
		public string name;
		public float time, speed = 1, length;
		public WrapMode wrapMode;
		internal bool playing;
	}

	public class Animation : Behaviour, IEnumerable
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		internal bool awoken;

		public void AddClip(AnimationClip clip, string name)
		{
			states[name] = new AnimationState { name = name, length = clip.length, wrapMode = clip.wrapMode };
		}
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// An unknown name adds and returns a new state of length 0 in this stub, unlike
				// Unity, where the indexer gives null.
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public IEnumerator GetEnumerator() { return states.Values.ToList().GetEnumerator(); }
		public bool isPlaying { get { return states.Values.Any(s => s.playing); } }
		public bool IsPlaying(string name) { return this[name].playing; }

		public bool Play() { return clip != null && Play(clip.name); }
		/// <summary>Plays the state from where its time is, stopping the others.</summary>
		public bool Play(string name)
		{
			foreach (AnimationState s in states.Values) s.playing = false;
			AnimationState state = this[name];
			if (state.speed < 0 ? state.time <= 0 : state.time >= state.length) state.time = state.speed < 0 ? state.length : 0;
			state.playing = true;
			// This Play always returns true, even for a name no clip was added under, unlike
			// Unity, which returns false when it cannot play the animation.
			return true;
		}
		public void Stop() { foreach (AnimationState s in states.Values) { s.playing = false; s.time = 0; } }
		public void Stop(string name) { this[name].playing = false; this[name].time = 0; }
		public void Rewind() { foreach (AnimationState s in states.Values) s.time = 0; }

		internal override void Tick()
		{
			if (!enabled) return;
			foreach (AnimationState s in states.Values.Where(s => s.playing))
			{
				s.time += Time.deltaTime * s.speed;
				if (s.wrapMode == WrapMode.Loop) { if (s.length > 0) s.time = ((s.time % s.length) + s.length) % s.length; }
				else if (s.time >= s.length && s.speed > 0) { s.time = s.length; s.playing = false; }
				else if (s.time <= 0 && s.speed < 0) { s.time = 0; s.playing = false; }
			}
		}
		internal override void Cloned()
		{
			awoken = false;
			states = states.Values.ToDictionary(s => s.name, s => new AnimationState { name = s.name, time = s.time, speed = s.speed, length = s.length, wrapMode = s.wrapMode, playing = s.playing });
		}
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool mute, loop;
		float playedTime;
		/// <summary>Every clip this source has started, in order.</summary>
		public List<AudioClip> played = new List<AudioClip>();
		public bool isPlaying { get; private set; }

		public void Play()
		{
			playedTime = 0;
			isPlaying = clip != null;
			if (clip != null) played.Add(clip);
		}
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { PlayOneShot(oneShot, 1); }
		public void PlayOneShot(AudioClip oneShot, float volumeScale) { if (oneShot != null) played.Add(oneShot); }

		internal override void Tick()
		{
			if (!isPlaying) return;
			playedTime += Time.deltaTime * pitch;
			if (playedTime >= clip.length) { if (loop) playedTime = 0; else isPlaying = false; }
		}
		internal override void Cloned() { played = new List<AudioClip>(); }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public int renderQueue = 2000;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; renderQueue = source.renderQueue; }
		/// <summary>
		/// Here color and SetColor("_Color") are kept apart, unlike Unity, where color reads and
		/// writes the "_Color" property.
		/// </summary>
		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : Color.white; }
	}

	public class Renderer : Behaviour
	{
		Material[] shared = { new Material() };
		bool instanced;
		public Material sharedMaterial { get { return shared[0]; } set { shared[0] = value; instanced = false; } }
		public Material[] sharedMaterials { get { return shared; } set { shared = value; instanced = false; } }
		/// <summary>This renderer's own copy of its first material.</summary>
		public Material material
		{
			get { if (!instanced) { shared[0] = new Material(shared[0]); instanced = true; } return shared[0]; }
			set { shared[0] = value; instanced = true; }
		}
		internal override void Cloned() { shared = (Material[])shared.Clone(); instanced = false; }
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float time = 5, startWidth = 1, endWidth = 1;
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class ParticleSystem : Component
	{
		public float emissionRate = 10, startLifetime = 5;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		/// <summary>The first active camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get { return Host.components.OfType<Camera>().FirstOrDefault(c => !c.destroyed && c.gameObject.live && c.enabled && c.tag == "MainCamera"); }
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		List<int[]> submeshes = new List<int[]> { new int[0] };
		/// <summary>
		/// Setting a smaller count leaves the submeshes as they are in this stub, unlike Unity,
		/// where the count shrinks.
		/// </summary>
		public int subMeshCount { get { return submeshes.Count; } set { while (submeshes.Count < value) submeshes.Add(new int[0]); } }
		public int[] triangles { get { return submeshes.SelectMany(t => t).ToArray(); } set { submeshes = new List<int[]> { value }; } }
		public int[] GetTriangles(int submesh) { return submeshes[submesh]; }
		public void SetTriangles(int[] triangles, int submesh) { subMeshCount = submesh + 1; submeshes[submesh] = triangles; }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		/// <summary>
		/// The mesh getter returns the shared mesh itself, unlike Unity, which gives the filter its
		/// own copy on first access.
		/// </summary>
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}
}
