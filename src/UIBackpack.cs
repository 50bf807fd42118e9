public class UIBackpack : UIBase {
	public override void OnInit()
	{
		throw new System.NotImplementedException();
	}
}
