/*
 * A loading step's base. Excute turns false for the seconds given to YieldReturn, which OnUpdate
 * counts down, and subclasses set LoadComplete when their loading is done.
 */
using UnityEngine;

public class ILoadingBase {
	private bool mExcute = true;
	private float mWaitTime;

	public bool LoadComplete;

	public bool Excute {
		get { return mExcute; }
	}

	public virtual void Init()
	{
		LoadComplete = false;
		mExcute = true;
	}

	public virtual void OnUpdate()
	{
		if (!mExcute) {
			mWaitTime -= Time.deltaTime;
			mExcute = mWaitTime <= 0f;
		}
	}

	public virtual void Destroy()
	{
		mExcute = false;
	}

	public void YieldReturn(float seconds)
	{
		mExcute = false;
		mWaitTime = seconds;
	}
}
