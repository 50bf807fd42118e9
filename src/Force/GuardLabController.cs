/*
 * A singleton that opens the guard lab screen from its prefab path as a popup at anchor 4, with
 * pop effect 0 and no offset, through the shared IController open and close flow.
 */
using UnityEngine;
namespace Force{
	public class GuardLabController : IController {
		
		private GuardLabController()
		{
			
		}
		
		private static GuardLabController _self = null;
		public static GuardLabController getInstance()
		{
			if(_self == null){
				_self = new GuardLabController();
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
		
		public override int GetPopEffect ()
		{
			return 0;
		}
		
		public override Vector3 GetOffset ()
		{
			return Vector3.zero;
		}
		
		public override string GetUIPath ()
		{
			return "force/ui/guardlabui/guardlabui";
		}
		public void InitUI()
		{
			// A second call while the screen is still marked open does nothing.
			if (GetUIInited == true) {
				return;
			}

			UIGuardLab mUI = new UIGuardLab();
			base.InitUI (mUI);


		}

		public override void DestroyUI ()
		{
			base.DestroyUI ();


		}
	}

}
