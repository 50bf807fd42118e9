using UnityEngine;

namespace Force{
public class UIIntegralRank : UIBase {
	public override void OnInit()
	{
		throw new System.NotImplementedException();
	}
}
}
