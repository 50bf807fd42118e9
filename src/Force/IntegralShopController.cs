/*
 * A singleton that opens the points shop screen centered and holds an integer flay value for it.
 * Its UI reference is kept only while the screen is open, so a purchase sound request at any other
 * time is ignored.
 */
using UnityEngine;
namespace Force{
	public class IntegralShopController : IController {
		private IntegralShopController()
		{
		}
		
		private static IntegralShopController _self = null;
		public static IntegralShopController getInstance()
		{
			if(_self == null){
				_self = new IntegralShopController();
			}
			return _self;
		}
		
		private UIIntegralShopping mUI;
		public override int GetAnchor ()
		{
			return UIGameInfo.ANCHOR_CENTER;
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
			return UIPopEffect.Nothing;
		}
		
		public override string GetUIPath ()
		{
			return "force/ui/integralshopping/integralshopping";
		}
		
		public void InitUI()
		{
			if (GetUIInited == true) {
				return;
			}
			mUI = new UIIntegralShopping();
			base.InitUI (mUI);
		}
		/// <summary>
		/// Defaults to 1, and DestroyUI leaves it alone, so the last value set carries over to the
		/// next opening.
		/// </summary>
		public int flay = 1;
		public void Setflay(int _flay)
		{
			flay = _flay;
		}
		public int Getflay()
		{
			return flay;
		}
		public void PlayBuySuccessedSound()
		{
			if (mUI != null)
			{
				mUI.PlayBuySuccessedSound();
			}
		}
		public override void DestroyUI ()
		{
			base.DestroyUI ();
			mUI = null;
		}
	}
}
