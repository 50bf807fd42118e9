/*
 * Singleton controller for the equipment growth popup: it builds UIEquipmentInfo once, supplies
 * layout settings, and passes the equipment on through the base SetData.
 */
using UnityEngine;

public class EquipmentInfoController : IController {
	private EquipmentInfoController()
	{
	}

	private static EquipmentInfoController _self = null;
	public static EquipmentInfoController getInstance()
	{
		if(_self == null){
			_self = new EquipmentInfoController();
		}
		return _self;
	}

	private UIEquipmentInfo mUI;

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
		return "force/ui/growupui/equipgrowupui";
	}

	public void InitUI()
	{
		// Returns when already built, so repeat calls keep the current UI and its data.
		if (GetUIInited == true) {
			return;
		}
		mUI = new UIEquipmentInfo();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
	}

	public void SetEquipment(ItemObject equipment, int type)
	{
		SetData(equipment);
	}
}
