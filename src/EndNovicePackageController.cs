/*
 * Singleton controller for the end-of-novice package popup, building UIEndNovicePackage once and
 * dropping the reference on destroy.
 */
using UnityEngine;

public class EndNovicePackageController : IController {
	private EndNovicePackageController()
	{
	}

	private static EndNovicePackageController _self = null;
	public static EndNovicePackageController getInstance()
	{
		if(_self == null){
			_self = new EndNovicePackageController();
		}
		return _self;
	}

	private UIEndNovicePackage mUI;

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
		return "force/ui/chargeui/endnovicepackage";
	}

	public void InitUI()
	{
		// Returns while the UI is already built, so only one UIEndNovicePackage is made per open.
		if (GetUIInited == true) {
			return;
		}
		mUI = new UIEndNovicePackage();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
	}
}
