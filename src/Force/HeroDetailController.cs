/*
 * A singleton that opens the hero detail screen as a popup and keeps an integer type that callers
 * set and read around that screen.
 */
using UnityEngine;
namespace Force{
	public class HeroDetailController : IController {
		private HeroDetailController()
		{
		}
		
		private static HeroDetailController _self = null;
		public static HeroDetailController getInstance()
		{
			if(_self == null){
				_self = new HeroDetailController();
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
			return 1;
		}
		public override Vector3 GetOffset ()
		{
			return Vector3.zero;
		}
		
		public override string GetUIPath ()
		{
			return "force/ui/detailui/herodetailui";
		}
		public void InitUi()
		{
			if (GetUIInited == true) {
				return;
			}
			UIHeroDetail mUI = new UIHeroDetail();
			base.InitUI (mUI);
		}
		public override void DestroyUI ()
		{
			base.DestroyUI ();
		}

		/// <summary>
		/// Kept on the singleton and not reset by DestroyUI, so the last value set survives closing
		/// and reopening the screen.
		/// </summary>
		private int type;
		public void SetType(int _type)
		{
			type = _type;
		}
		public int GetType()
		{
			return type;
		}

	}
}
