namespace Force{
	public class UILottery : UIBase {
		public override void OnInit()
		{
			throw new System.NotImplementedException();
		}
	}
}
