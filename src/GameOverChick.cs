using UnityEngine;
using Spine.Unity;

public class GameOverChick : MonoBehaviour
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
        // Track 0 loops Broken until replaced; Start runs once, so it is set only here.
        spineAnimationState.SetAnimation(0, Broken, true);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
