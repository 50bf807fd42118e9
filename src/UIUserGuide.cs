using UnityEngine;

public class UIUserGuide : UIBase {
	public override void OnInit()
	{
		throw new System.NotImplementedException();
	}
}
