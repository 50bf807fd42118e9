/*
 * Singleton controller for the compose screen. The overrides give IController its anchor, pop and
 * offset settings and the resource path. InitUI builds one UICompose and hands it to the base, and
 * DestroyUI drops it, so the next InitUI makes a new one.
 */
using UnityEngine;

public class ComposeController : IController {
	private ComposeController()
	{
	}

	private static ComposeController _self = null;
	public static ComposeController getInstance()
	{
		if(_self == null){
			_self = new ComposeController();
		}
		return _self;
	}

	private UICompose mUI;
	public bool ISshiyong;
	public int IsshiyongID;
	public bool IsToComposeui;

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
		return "force/ui/composeui/composeui";
	}

	public void InitUI()
	{
		// Does nothing while the UI is already set up.
		if (GetUIInited == true) {
			return;
		}
		mUI = new UICompose();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
	}
}
