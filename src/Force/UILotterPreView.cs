namespace Force{
	public class UILotterPreView : UIBase {
		public override void OnInit()
		{
			throw new System.NotImplementedException();
		}
	}
}
