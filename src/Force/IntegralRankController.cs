/*
 * A singleton that opens the points ranking screen centered with no pop effect, and keeps the pass
 * count and time that the screen reads through GetRamkData.
 */
using UnityEngine;
namespace Force{
	public class IntegralRankController : IController {
		private IntegralRankController()
		{
			
		}
		
		private static IntegralRankController _self = null;
		public static IntegralRankController getInstance()
		{
			if(_self == null){
				_self = new IntegralRankController();
			}
			return _self;
		}
		
		private UIIntegralRank mUI;

		/// <summary>
		/// Stays null until the first SetRank call, and DestroyUI does not clear it.
		/// </summary>
		private rankpassnumtime mRankData;
		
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
			return "force/ui/integralrank/integralrank";
		}
		public void InitUI()
		{
			if (GetUIInited == true) {
				return;
			}
			mUI = new UIIntegralRank();
			base.InitUI (mUI);
		}
		public void SetRank( int _passnum ,int _time)
		{
			// Created once and then overwritten in place, so every holder of the returned object
			// sees later SetRank values.
			if( mRankData == null ){
				mRankData = new rankpassnumtime();
			}
			mRankData.passnum = _passnum;
			mRankData.time = _time;
		}
		public rankpassnumtime GetRamkData()
		{
			return mRankData;
		}
		public override void DestroyUI ()
		{
			base.DestroyUI ();
			mUI = null;
		}
	}
	public class rankpassnumtime {
		public int passnum;
		public int time;
	}
}
