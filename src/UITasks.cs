using UnityEngine;

public class UITasks : UIBase {
	public override void OnInit()
	{
		throw new System.NotImplementedException();
	}
}
