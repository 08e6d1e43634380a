// Stand-in for the Spine runtime (Spine, Spine.Unity), a renderer: it records the animations set
// and draws nothing.
using System;
using System.Collections.Generic;

namespace Spine
{
	public class TrackEntry
	{
		public string Animation { get; internal set; }
		public bool Loop { get; internal set; }
	}

	public class AnimationState
	{
		/// <summary>Every animation set or added, in order.</summary>
		public readonly List<string> Played = new List<string>();
		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) { this.Played.Add(animationName); return new TrackEntry { Animation = animationName, Loop = loop }; }
		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay) { this.Played.Add(animationName); return new TrackEntry { Animation = animationName, Loop = loop }; }
	}

	public class Skeleton
	{
		public float A { get; set; } = 1f;
		public void SetToSetupPose() { }
	}
}

namespace Spine.Unity
{
	public class SkeletonAnimation : UnityEngine.MonoBehaviour
	{
		public Spine.AnimationState state = new Spine.AnimationState();
		public Spine.Skeleton skeleton = new Spine.Skeleton();
		public string AnimationName;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SpineAnimation : UnityEngine.PropertyAttribute { }
}
