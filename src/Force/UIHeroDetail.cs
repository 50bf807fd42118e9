/*
 * Hero detail screen that reads a type and a data object from HeroDetailController. It fills name,
 * description, level, stats, power, picture, frames, nature and stars from the hero's config row.
 * Type 2 turns on the new marker.
 */
using UnityEngine;
namespace Force{
	public class UIHeroDetail : UIBase {
		private GameObject mClose;

		public override void OnInit()
		{
			base.OnInit();
			Init();
		}

		private void Init()
		{
			mClose = transform.FindChild("content/CC/btnclose").gameObject;
			int type = HeroDetailController.getInstance().GetType();
			object data = HeroDetailController.getInstance().GetData();
			NpcObject npc = data as NpcObject;
			int attack;
			int hp;
			// An owned hero takes its attack and hp from the main role's getters, not from the npc
			// itself.
			if (npc != null) {
				attack = ServiceManager.ServiceScene.GetMainRole().GetHeroAttack(npc);
				hp = ServiceManager.ServiceScene.GetMainRole().GetHeroHp(npc);
			} else {
				// Otherwise the data must be a boxed int hero id. A level-1 NpcObject is built for
				// it, so its own base stats are shown.
				npc = new NpcObject();
				npc.npcId = (int)data;
				npc.level = 1;
				attack = npc.GetNpcAttack();
				hp = npc.GetNpcHp();
			}
			HeroData hero = ConfigManager.Instance.HeroConfigClass.GetHeroData(npc.npcId);
			Transform cc = transform.FindChild("content/CC");
			UILabel name = cc.FindChild("name").GetComponent<UILabel>();
			name.text = hero.name;
			name.color = LHelp.GetNameColorByQuality(hero.quality);
			cc.FindChild("desc").GetComponent<UILabel>().text = hero.desc;
			cc.FindChild("level").GetComponent<UILabel>().text = string.Format(TextItemManager.getInstance().GetText("levelformal2"), npc.level, hero.levelmax);
			cc.FindChild("attack/num").GetComponent<UILabel>().text = attack + string.Empty;
			cc.FindChild("hp/num").GetComponent<UILabel>().text = hp + string.Empty;
			// Power is derived from the same attack and hp shown above, so the three labels agree.
			cc.FindChild("power/num").GetComponent<UILabel>().text = LHelp.GetHeroPower(attack, hp) + string.Empty;
			cc.FindChild("pic").GetComponent<AsynTexture>().SetData(hero.modelicon, Vector3.one);
			cc.FindChild("kuang").GetComponent<UISprite>().spriteName = LHelp.GetFrameSpriteNameByQuality(hero.quality);
			cc.FindChild("kuangbg").GetComponent<UISprite>().spriteName = LHelp.GetFrameBackSpriteNameByQuality(hero.quality);
			cc.FindChild("nature").GetComponent<UISprite>().spriteName = LHelp.GetNatualSpriteName(hero.natural);
			// Star i shows when quality is at least i: quality 3 lights stars 1 to 3 and hides 4
			// to 6.
			for (int i = 1; i <= 6; i++) {
				cc.FindChild("stars/" + i).gameObject.SetActive(hero.quality >= i);
			}
			cc.FindChild("new").gameObject.SetActive(type == 2);
			UIEventListener.Get(mClose).onClick = OnClickClose;
		}

		private void OnClickClose(GameObject go)
		{
			UIManager.CloseUI("force/ui/detailui/herodetailui");
		}

		public override void Destroy()
		{
			base.Destroy();
			UIEventListener.Get(mClose).onClick = null;
			mClose = null;
		}
	}
}
