/*
 * Singleton IController for the suit gift bag popup, with an IsXJFchange flag that DestroyUI
 * resets to false, so each opening starts with the flag false.
 */
using UnityEngine;

public class SuitgiftbagController : IController {
	private SuitgiftbagController()
	{
	}

	private static SuitgiftbagController _self = null;
	public static SuitgiftbagController getInstance()
	{
		if(_self == null){
			_self = new SuitgiftbagController();
		}
		return _self;
	}

	private UISuitgiftbag mUI;
	private bool mIsXJFchange;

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
		return "force/ui/suitgiftbagui/suitgiftbagui";
	}

	public void InitUI()
	{
		if (GetUIInited == true) {
			return;
		}
		mUI = new UISuitgiftbag();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
		// Resetting here ties the flag's lifetime to one opening of the UI.
		mIsXJFchange = false;
	}

	public bool IsXJFchange {
		get {
			return mIsXJFchange;
		}
		set {
			mIsXJFchange = value;
		}
	}
}
