using UnityEngine;

public class TeamRolePose : MonoBehaviour {
	private Animation mAnimation;
	private float mPoseTime;

	public bool GetPlayPosing()
	{
		return mPoseTime > 0f;
	}

	// The hero plays its skill clip once, then stands again.
	public void PlayPose()
	{
		mAnimation = GetComponent<Animation>();
		mAnimation.CrossFade("skill");
		mPoseTime = mAnimation.GetClip("skill").length;
	}

	void Update()
	{
		if (mPoseTime > 0f) {
			mPoseTime -= Time.deltaTime;
			if (mPoseTime <= 0f) {
				mAnimation.CrossFade("stand");
			}
		}
	}
}
