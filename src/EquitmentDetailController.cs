/*
 * Singleton controller for the equipment detail popup; besides building its UI once and dropping
 * it on destroy, it stores a type number for callers to read back.
 */
using UnityEngine;

public class EquitmentDetailController : IController {
	private EquitmentDetailController()
	{
	}

	private static EquitmentDetailController _self = null;
	public static EquitmentDetailController getInstance()
	{
		if(_self == null){
			_self = new EquitmentDetailController();
		}
		return _self;
	}

	private UIEquitmentDetail mUI;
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
		return "force/ui/detailui/equipmentdetailui";
	}

	public void InitUi()
	{
		if (GetUIInited == true) {
			return;
		}
		mUI = new UIEquitmentDetail();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
	}

	public void SetType(int _type)
	{
		// DestroyUI leaves type alone, so the value carries over to the next open unless set
		// again.
		type = _type;
	}

	/// <summary>
	/// Declared with the same name as object.GetType, it hides that method and returns the stored
	/// int, not a System.Type.
	/// </summary>
	public int GetType()
	{
		return type;
	}
}
