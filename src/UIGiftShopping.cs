using UnityEngine;

public class UIGiftShopping : UIBase {
	public override void OnInit()
	{
		throw new System.NotImplementedException();
	}
}
