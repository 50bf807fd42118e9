/*
 * A singleton that opens the hero growth screen and holds the hero record and entry mode that the
 * screen reads. Callers fill the record with SetHerodata, which looks the NPC up on the main role.
 * The held UI reference lets the purchase sound play only while the screen is open.
 */
using UnityEngine;
namespace Force{
	public class HeroInfoController : IController {
		private HeroInfoController()
		{
			// Starts with an empty record, so getHerodata returns a non-null object before any
			// SetHerodata call.
			mHerodata = new HerobackData ();
		}
		
		private static HeroInfoController _self = null;
		public static HeroInfoController getInstance()
		{
			if(_self == null){
				_self = new HeroInfoController();
			}
			return _self;
		}

		private HerobackData mHerodata;
		private UIHeroinfo mUI;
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
			return "force/ui/growupui/herogrowupui";
		}
		public void InitUI()
		{
			if (GetUIInited == true) {
				return;
			}
			mUI = new UIHeroinfo();
			base.InitUI (mUI);
		}
		public override void DestroyUI ()
		{
			base.DestroyUI ();
			mUI = null;
		}
		public void SetHerodata(int id, int npcid, int tab)
		{
			// A fresh record is built on each call, so a record handed out earlier keeps its old
			// values.
			HerobackData _data = new HerobackData ();
			NpcObject _npc = ServiceManager.ServiceScene.GetMainRole ().GetNpc (npcid);
			_data.id = id;
			_data.npcid = npcid;
			_data.tab = tab;
			_data.npcdata = _npc;
			mHerodata = _data;
		}
		
		
		public void PlayBuySuccessedSound()
		{
			if (mUI != null)
			{
				mUI.PlayBuySuccessedSound();
			}
		}
		public HerobackData getHerodata()
		{
			return mHerodata;
		}

		private int inType = 0;
		//设置进入形式
		public void SetGetInType(int type)
		{
			inType = type;
		}
		public int GetInType()
		{
			return inType;
		}
	}
}
