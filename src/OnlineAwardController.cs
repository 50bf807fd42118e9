/*
 * Singleton controller for the online award pop-up that also runs a countdown independent of the
 * view. The first GetTime or ResetTime sets an end time ONLINE_TIME seconds ahead and starts a
 * once-a-second Tick chain through CSharpEnumerator. Each Tick calls the timer callback and queues
 * itself again until the remaining time reaches zero. DestroyUI does not touch the countdown.
 */
using UnityEngine;

public class OnlineAwardController : IController {
	private OnlineAwardController()
	{
	}

	private static OnlineAwardController _self = null;
	public static OnlineAwardController getInstance()
	{
		if(_self == null){
			_self = new OnlineAwardController();
		}
		return _self;
	}

	private UIOnlineAward mUI;
	private VoidDelegate mTimerCallBack;

	public override int GetAnchor ()
	{
		return 4;
	}

	public override bool GetPop ()
	{
		return true;
	}

	public override int GetPopEffect ()
	{
		return 0;
	}

	public override Vector3 GetOffset ()
	{
		return Vector3.zero;
	}

	public override string GetUIPath ()
	{
		return "force/ui/chargeui/onlineawardui";
	}

	public void InitUI()
	{
		if (GetUIInited == true) {
			return;
		}
		mUI = new UIOnlineAward();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
	}

	public void SetTimerCallBack(VoidDelegate callBack)
	{
		mTimerCallBack = callBack;
	}

	// Seconds of game time until the next online award; counts down from the first look.
	private const int ONLINE_TIME = 300;
	private float mEndTime = -1f;
	private bool mTicking;

	public int GetTime()
	{
		if (mEndTime < 0f) {
			ResetTime();
		}
		// Rounds up, so 0.2 s left still reads 1; past the end the value stays at 0.
		return Mathf.Max(0, (int)System.Math.Ceiling(mEndTime - Time.time));
	}

	public void ResetTime()
	{
		mEndTime = Time.time + ONLINE_TIME;
		// mTicking keeps a reset during a running countdown from starting a second Tick chain.
		if (!mTicking) {
			mTicking = true;
			CSharpEnumerator.Instance.YieldReturn(1f, Tick);
		}
	}

	private void Tick()
	{
		// The callback still fires on the tick that reaches zero, after the chain has stopped
		// queuing itself.
		mTicking = GetTime() > 0;
		if (mTicking) {
			CSharpEnumerator.Instance.YieldReturn(1f, Tick);
		}
		if (mTimerCallBack != null) {
			mTimerCallBack();
		}
	}
}
