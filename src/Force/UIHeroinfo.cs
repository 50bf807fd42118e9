/*
 * Hero info screen showing name, level, attack, hp, power and picture for the npc held by
 * HeroInfoController. When that npc is null it falls back to the main role's main hero. The stats
 * come from the main role's getters, and the close button closes the screen by a prefab path and
 * is unbound on Destroy.
 */
using UnityEngine;
namespace Force{
	public class UIHeroinfo : UIBase {
		private GameObject mClose;

		public override void OnInit()
		{
			base.OnInit();
			mClose = transform.FindChild("content/CC/btnclose").gameObject;
			RoleObject role = ServiceManager.ServiceScene.GetMainRole();
			NpcObject npc = HeroInfoController.getInstance().getHerodata().npcdata;
			if (npc == null) {
				npc = role.GetMainHeroNpc();
			}
			HeroData hero = ConfigManager.Instance.HeroConfigClass.GetHeroData(npc.npcId);
			Transform cc = transform.FindChild("content/CC");
			UILabel name = cc.FindChild("name").GetComponent<UILabel>();
			name.text = hero.name;
			name.color = LHelp.GetNameColorByQuality(hero.quality);
			cc.FindChild("level").GetComponent<UILabel>().text = string.Format(TextItemManager.getInstance().GetText("levelformal2"), npc.level, hero.levelmax);
			cc.FindChild("attack/num").GetComponent<UILabel>().text = role.GetHeroAttack(npc) + string.Empty;
			cc.FindChild("hp/num").GetComponent<UILabel>().text = role.GetHeroHp(npc) + string.Empty;
			// Attack and hp are queried again here: once for their labels and once for power.
			cc.FindChild("power/num").GetComponent<UILabel>().text = LHelp.GetHeroPower(role.GetHeroAttack(npc), role.GetHeroHp(npc)) + string.Empty;
			cc.FindChild("pic").GetComponent<AsynTexture>().SetData(hero.modelicon, Vector3.one);
			UIEventListener.Get(mClose).onClick = OnClickClose;
		}

		private void OnClickClose(GameObject go)
		{
			UIManager.CloseUI("force/ui/growupui/herogrowupui");
		}

		public override void Destroy()
		{
			base.Destroy();
			UIEventListener.Get(mClose).onClick = null;
			mClose = null;
		}
	}
}
