namespace Force{
	public class UIGuardLab : UIBase {
		public override void OnInit()
		{
			throw new System.NotImplementedException();
		}
	}
}
