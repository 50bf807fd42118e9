using UnityEngine;

public class UIEndNovicePackage : UIBase {
	public override void OnInit()
	{
		throw new System.NotImplementedException();
	}
}
