/*
 * A singleton that opens the login screen centered with no pop effect. Unlike most screens here,
 * GetPop returns false for it; it uses the shared IController open flow.
 */
using UnityEngine;

namespace Force{
public class LoginController :IController {
	public LoginController()
	{
		
	}
	
	private static LoginController _self = null;
	public static LoginController getInstance()
	{
		if(_self == null){
			_self = new LoginController();
		}
		return _self;
	}

	
	public override int GetAnchor ()
	{
		return UIGameInfo.ANCHOR_CENTER;
	}

	public override bool GetPop ()
	{
		return false;
	}

	public override Vector3 GetOffset ()
	{
		return Vector3.zero;
	}
	
	public override string GetUIPath ()
	{
		return "force/ui/loginui/loginui";
	}
	public override int GetPopEffect ()
	{
		return UIPopEffect.Nothing;
	}
	public override void DestroyUI ()
	{
		base.DestroyUI ();
	}
	public void InitUI()
	{
		// A repeated call while the screen is open does nothing.
		if (GetUIInited == true) {
			return;
		}
		UILogin mUI = new UILogin();
		base.InitUI (mUI);
	}

}
}
