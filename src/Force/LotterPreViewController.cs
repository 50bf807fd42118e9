/*
 * A singleton that opens the lottery cards preview as a popup at anchor 4 with pop effect 1, using
 * the shared IController open and close flow.
 */
using UnityEngine;
namespace Force{
	public class LotterPreViewController : IController {
		public LotterPreViewController()
		{
		}
		private static LotterPreViewController _self = null;
		public static LotterPreViewController getInstance()
		{
			if(_self == null){
				_self = new LotterPreViewController();
			}
			return _self;
		}	
		public override int GetAnchor ()
		{
			return 4;
		}	
		public override bool GetPop ()
		{
			return true;
		}	
		public override Vector3 GetOffset ()
		{
			return Vector3.zero;
		}
		
		public override int GetPopEffect ()
		{
			return 1;
		}	
		public override string GetUIPath ()
		{
			return "force/ui/lotteryui/lotterycardsui";
		}
		public override void DestroyUI ()
		{
			base.DestroyUI ();
		}
		public void InitUI()
		{
			// Guards against opening the preview twice while it is still registered as open.
			if (GetUIInited == true) {
				return;
			}
			UILotterPreView mUI = new UILotterPreView();
			base.InitUI (mUI);
		}

	}
}
