/*
 * Loops a Spine idle animation and, when Squash is called, plays the squash animation once before
 * going back to idle. Start caches the animation state, so Squash must not be called before Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Spine;

public class SpineBee : MonoBehaviour
{
    public static SpineBee Instance;

    [SpineAnimation]
    public string idleAnimation;
    [SpineAnimation]
    public string squash;

    SkeletonAnimation skeletonAnimation;

    public bool AnimationPlay = false;

    public Spine.AnimationState spineAnimationState;
    public Skeleton skeleton;

    // Use this for initialization
    void Start()
    {
        this.skeletonAnimation = this.GetComponent<SkeletonAnimation>();
        this.spineAnimationState = skeletonAnimation.state;
        this.skeleton = skeletonAnimation.skeleton;
        this.spineAnimationState.SetAnimation(0, this.idleAnimation, true);
    }

    public void Squash()
    {
        this.StartCoroutine(Squashing());
    }

    IEnumerator Squashing()
    {
        // Nothing plays unless a caller has already set AnimationPlay to true. The flag is cleared
        // after the one-second wait, so each time it is set allows one squash.
        if (this.AnimationPlay)
        {
            this.spineAnimationState.SetAnimation(0, this.squash, false);
            yield return new WaitForSeconds(1f);
            this.spineAnimationState.SetAnimation(0, idleAnimation, true);
            this.AnimationPlay = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
