using UnityEngine;
using Spine.Unity;

public class HearQuit : MonoBehaviour
{
    [SpineAnimation]
    public string Broken;
    SkeletonAnimation skeletonAnimation;
    public Spine.AnimationState spineAnimationState;
    public Spine.Skeleton skeleton;
    // Start is called before the first frame update
    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        spineAnimationState = skeletonAnimation.state;
        skeleton = skeletonAnimation.skeleton;
        // Plays Broken once on track 0, unlike the looping chick; nothing here restarts it.
        spineAnimationState.SetAnimation(0, Broken, false);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
