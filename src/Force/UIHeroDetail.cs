namespace Force{
	public class UIHeroDetail : UIBase {
		public override void OnInit()
		{
			throw new System.NotImplementedException();
		}
	}
}
