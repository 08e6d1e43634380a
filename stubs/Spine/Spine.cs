// Stand-in for the Spine runtime (Spine, Spine.Unity), a renderer: animations set on it draw nothing.
using System;

namespace Spine
{
	public class AnimationState
	{
		public void SetAnimation(int trackIndex, string animationName, bool loop) { }
	}

	public class Skeleton { }
}

namespace Spine.Unity
{
	public class SkeletonAnimation : UnityEngine.MonoBehaviour
	{
		public Spine.AnimationState state = new Spine.AnimationState();
		public Spine.Skeleton skeleton = new Spine.Skeleton();
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SpineAnimation : UnityEngine.PropertyAttribute { }
}
