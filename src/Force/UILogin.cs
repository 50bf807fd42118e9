using UnityEngine;

namespace Force{
public class UILogin : UIBase {
	public override void OnInit()
	{
		throw new System.NotImplementedException();
	}
}
}
