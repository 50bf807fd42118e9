/*
 * Singleton IController for the sign-in popup. It also exposes a public isSignin flag, which
 * DestroyUI leaves unchanged.
 */
using UnityEngine;

public class SigninController : IController {
	private SigninController()
	{
	}

	private static SigninController _self = null;
	public static SigninController getInstance()
	{
		if(_self == null){
			_self = new SigninController();
		}
		return _self;
	}

	public bool isSignin;
	private UISignin mUI;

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
		return "force/ui/signinui/signinuinew";
	}

	public void InitUI()
	{
		// A second call while the popup is up returns early without building another UISignin.
		if (GetUIInited == true) {
			return;
		}
		mUI = new UISignin();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
	}
}
