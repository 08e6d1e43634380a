// Stand-in for the Unity engine's rendering, animation and audio components: they keep what the
// scripts set, an audio source records what it was told to play, and an animation plays what the
// scene set its clip to switch; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class LineRenderer : Renderer
	{
		private readonly List<Vector3> points = new List<Vector3> { Vector3.zero, Vector3.zero };
		public void SetPosition(int index, Vector3 position) { while (this.points.Count <= index) this.points.Add(Vector3.zero); this.points[index] = position; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>Every clip this source was told to play, in order.</summary>
		public readonly List<AudioClip> Played = new List<AudioClip>();
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool mute { get; set; }
		public void Play() { this.Played.Add(this.clip); }
		public void PlayOneShot(AudioClip clip) { this.Played.Add(clip); }
	}

	public class Animator : Behaviour
	{
		public void Play(string stateName) { }
		public void CrossFade(string stateName, float transitionDuration) { }
		public void SetTrigger(string name) { }
	}

	public class Animation : Behaviour
	{
		/// <summary>What a clip switches when it plays (the clip's name, "" for the default one), as the scene sets it.</summary>
		public System.Action<string> Clip;
		public bool Play() { return this.Play(""); }
		public bool Play(string animation) { this.Clip?.Invoke(animation); return true; }
		public void Stop() { }
	}
}
