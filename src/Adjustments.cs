using UnityEngine;

public class Adjustments : UIBase {
	public override void OnInit()
	{
		throw new System.NotImplementedException();
	}
}
