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

	public int GetTime()
	{
		throw new System.NotImplementedException();
	}

	public void ResetTime()
	{
		throw new System.NotImplementedException();
	}
}
