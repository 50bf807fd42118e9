/*
 * Singleton controller for a pop-up notice that opens with pop effect 1; InitUI builds the view
 * once. Closing it through DestroyUI also sets MainCityController.isfirstToMain to false.
 */
using UnityEngine;

public class NoticeController : IController {
	private NoticeController()
	{
	}

	private static NoticeController _self = null;
	public static NoticeController getInstance()
	{
		if(_self == null){
			_self = new NoticeController();
		}
		return _self;
	}

	private UINotice mUI;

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
		return "force/ui/noticeui/noticeui";
	}

	public void InitUI()
	{
		if (GetUIInited == true) {
			return;
		}
		mUI = new UINotice();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
		// Runs after the view is released, on every DestroyUI call.
		MainCityController.isfirstToMain = false;
	}
}
