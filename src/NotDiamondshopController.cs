/*
 * Singleton controller for a pop-up shop view; InitUI builds the view at most once until DestroyUI
 * releases it. It also holds an integer type, which is 1 until SetType changes it and which is
 * kept through DestroyUI.
 */
using UnityEngine;

public class NotDiamondshopController : IController {
	private NotDiamondshopController()
	{
	}

	private static NotDiamondshopController _self = null;
	public static NotDiamondshopController getInstance()
	{
		if(_self == null){
			_self = new NotDiamondshopController();
		}
		return _self;
	}

	private UINotDiamondshop mUI;
	private int mType = 1;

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
		return "force/ui/diamondshopui/notdiamondshopui";
	}

	public void InitUI()
	{
		if (GetUIInited == true) {
			return;
		}
		mUI = new UINotDiamondshop();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
	}

	public void SetType(int type)
	{
		mType = type;
	}

	/// <summary>
	/// Returns an int, and hides object.GetType for calls made through this class.
	/// </summary>
	public int GetType()
	{
		return mType;
	}
}
