/*
 * A singleton that opens the guanyu box centered with pop effect 1 through the shared IController
 * open and close flow.
 */
using UnityEngine;
using Force;

public class GuanyuController : IController
{
	private GuanyuController()
	{
	}
	
	private static GuanyuController _self = null;
	public static GuanyuController getInstance()
	{
		if(_self == null){
			_self = new GuanyuController();
		}
		return _self;
	}
	
	private UIGuanyu mUIGuanyu;
	
	public override int GetAnchor ()
	{
		return UIGameInfo.ANCHOR_CENTER;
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
		return "force/ui/msgboxui/guanyuui";
	}
	
	public void InitUI()
	{
		// Returns early while the box is already open, so it is never opened twice.
		if (GetUIInited == true) {
			return;
		}
		mUIGuanyu = new UIGuanyu();
		base.InitUI (mUIGuanyu);
	}
	
	public override void DestroyUI ()
	{
		base.DestroyUI ();
	}
}
