// Stand-in for the Unity engine's rendering, animation and audio components: they keep what the
// scripts set and record what they were told to play; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { public int width { get; set; } = 64; public int height { get; set; } = 64; }
	public class Texture2D : Texture { public Texture2D() { } public Texture2D(int width, int height) { this.width = width; this.height = height; } }
	public class Material : Object { public Color color { get; set; } = Color.white; }

	public class Sprite : Object
	{
		public Texture2D texture { get; set; }
		public Rect rect { get; set; } = new Rect(0, 0, 64, 64);
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = texture?.name ?? "" }; }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public Material material { get; set; } = new Material();
		public bool isVisible { get { return this.enabled && this.gameObject.activeInHierarchy; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipX { get; set; }
		public bool flipY { get; set; }
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		private readonly List<Vector3> points = new List<Vector3> { Vector3.zero, Vector3.zero };
		public int positionCount { get { return this.points.Count; } set { while (this.points.Count < value) this.points.Add(Vector3.zero); while (this.points.Count > value) this.points.RemoveAt(this.points.Count - 1); } }
		public void SetVertexCount(int count) { this.positionCount = count; }
		public void SetPosition(int index, Vector3 position) { if (index >= this.positionCount) this.positionCount = index + 1; this.points[index] = position; }
		public Vector3 GetPosition(int index) { return this.points[index]; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { this.isPlaying = true; }
		public void Stop() { this.isPlaying = false; }
	}

	public class AudioClip : Object
	{
		public float length { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>Every clip this source was told to play, in order.</summary>
		public readonly List<AudioClip> Played = new List<AudioClip>();
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool mute { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get; private set; }
		public void Play() { this.isPlaying = true; this.Played.Add(this.clip); }
		public void Stop() { this.isPlaying = false; }
		public void Pause() { this.isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { this.Played.Add(clip); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { this.Played.Add(clip); }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}

	public class Animator : Behaviour
	{
		/// <summary>Every state played, crossfaded to or triggered, in order.</summary>
		public readonly List<string> Calls = new List<string>();
		private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed { get; set; } = 1f;
		public void Play(string stateName) { this.Calls.Add(stateName); }
		public void Play(string stateName, int layer) { this.Calls.Add(stateName); }
		public void Play(string stateName, int layer, float normalizedTime) { this.Calls.Add(stateName); }
		public void CrossFade(string stateName, float transitionDuration) { this.Calls.Add(stateName); }
		public void SetTrigger(string name) { this.Calls.Add(name); }
		public void ResetTrigger(string name) { }
		public void SetBool(string name, bool value) { this.parameters[name] = value; }
		public bool GetBool(string name) { return this.parameters.TryGetValue(name, out object v) && (bool)v; }
		public void SetInteger(string name, int value) { this.parameters[name] = value; }
		public int GetInteger(string name) { return this.parameters.TryGetValue(name, out object v) ? (int)v : 0; }
		public void SetFloat(string name, float value) { this.parameters[name] = value; }
		public float GetFloat(string name) { return this.parameters.TryGetValue(name, out object v) ? (float)v : 0f; }
	}

	public class Animation : Behaviour
	{
		/// <summary>What a clip switches when it plays (the clip's name, "" for the default one), as the scene sets it.</summary>
		public System.Action<string> Clip;
		private string playing;
		public bool isPlaying { get; private set; }
		public bool Play() { return this.Play(""); }
		public bool Play(string animation) { this.playing = animation; this.isPlaying = true; this.Clip?.Invoke(animation); return true; }
		public void Stop() { this.isPlaying = false; }
		public void Stop(string name) { this.isPlaying = false; }
		public bool IsPlaying(string name) { return this.isPlaying && this.playing == name; }
	}
}
