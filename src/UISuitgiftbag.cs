using UnityEngine;

public class UISuitgiftbag : UIBase {
	public override void OnInit()
	{
		throw new System.NotImplementedException();
	}
}
