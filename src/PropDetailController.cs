/*
 * Singleton controller for a pop-up item detail view with pop effect 1. InitUi builds the view
 * once until DestroyUI releases it. The type set by SetType is 0 until first set and is kept
 * across closes.
 */
using UnityEngine;

public class PropDetailController : IController {
	private PropDetailController()
	{
	}

	private static PropDetailController _self = null;
	public static PropDetailController getInstance()
	{
		if(_self == null){
			_self = new PropDetailController();
		}
		return _self;
	}

	private UIPropDetail mUI;
	private int type;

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
		return "force/ui/detailui/itemdetailui";
	}

	public void InitUi()
	{
		if (GetUIInited == true) {
			return;
		}
		mUI = new UIPropDetail();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
	}

	public void SetType(int _type)
	{
		type = _type;
	}

	/// <summary>
	/// Returns an int, and hides object.GetType for calls made through this class.
	/// </summary>
	public int GetType()
	{
		return type;
	}
}
