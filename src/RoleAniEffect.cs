/*
 * Plays the "skill" clip when PlayZB is called. Update adds up frame deltas, and once they reach
 * the clip's length it cross-fades back to "stand".
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class RoleAniEffect : MonoBehaviour
{
    private Animation       mAnim;

    private AnimationClip   mCurrentAnimationClip;
    private float           mCurrentLength;
    private float           mCurrentTime;
    private string          mAnimationType =  string.Empty ;
    // Use this for initialization
    void Start()
    {
        mAnim = GetComponent<Animation>();
    }

    public void PlayZB()
    {
        mAnimationType = "skill";
        mCurrentAnimationClip = mAnim.GetClip(mAnimationType);
        mCurrentTime = 0;
        mCurrentLength = mCurrentAnimationClip.length;
        mAnim.CrossFade("skill");
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing is timed until PlayZB sets the type. After the switch to "stand", the timer
        // keeps counting, but the check below no longer matches, so no further cross-fade happens.
        if (mAnimationType == string.Empty)
            return;

        // Elapsed seconds since the skill clip started.
        mCurrentTime += Time.deltaTime;

        if (mCurrentTime >= mCurrentLength && mAnimationType == "skill")
        {
            mAnimationType = "stand";
            mAnim.CrossFade("stand");
        }
    }
}
