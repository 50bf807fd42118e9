using UnityEngine;

public class UIEquipmentInfo : UIBase {
	public override void OnInit()
	{
		throw new System.NotImplementedException();
	}
}
