/*
 * Singleton controller for the exit popup, whose path comes from UIDefine; it builds UIExit once
 * and drops it on destroy.
 */
using UnityEngine;

public class ExitController : IController
{
	private ExitController()
	{
	}

	private static ExitController _self = null;
	public static ExitController getInstance()
	{
		if(_self == null){
			_self = new ExitController();
		}
		return _self;
	}

	private UIExit mUIExit;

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
		return 1;
	}

	public override Vector3 GetOffset ()
	{
		return Vector3.zero;
	}

	public override string GetUIPath ()
	{
		return UIDefine.UI_Exit;
	}

	public void InitUI()
	{
		// Returns while the UI is built, so a second InitUI does not make a second UIExit.
		if (GetUIInited == true) {
			return;
		}
		mUIExit = new UIExit();
		base.InitUI (mUIExit);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUIExit = null;
	}
}
