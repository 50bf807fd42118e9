/*
 * A drag-list card for one baby in the baby shop. Init fills the name, quality frame and picture
 * from the hero table by the baby's id, and shows a lock while the main role's VIP level is below
 * the card's requirement. A click either opens the VIP screen or places the baby in the formation.
 */
using UnityEngine;
using System.Collections;

public class BabyCardItem : UIDragItem {
	public BabyShopData data;

	public static BabyCardItem CreatItem(BabyShopData _data, DragItemData parameter)
	{
		BabyCardItem item = new BabyCardItem();
		item.data = _data;
		item.CreatDragItem(parameter);
		return item;
	}

	public override void Init()
	{
		base.Init();
		HeroData hero = ConfigManager.Instance.HeroConfigClass.GetHeroData(data.id);
		eg.FindChild("name").GetComponent<UILabel>().text = hero.name;
		eg.FindChild("kuang").GetComponent<UISprite>().spriteName = LHelp.GetFrameSpriteNameByQuality(hero.quality);
		eg.FindChild("pic").GetComponent<AsynTexture>().SetData(hero.modelicon, Vector3.one);
		eg.FindChild("lock").gameObject.SetActive(ServiceManager.ServiceScene.GetMainRole().GetVip() < data.vip);
		UIEventListener.Get(root).onClick = OnClickCard;
	}

	private void OnClickCard(GameObject go)
	{
		RoleObject role = ServiceManager.ServiceScene.GetMainRole();
		// A locked card opens the VIP UI instead, with SetVipPos run before InitUI.
		if (role.GetVip() < data.vip) {
			VipController.getInstance().SetVipPos(3);
			VipController.getInstance().InitUI();
			return;
		}
		// The baby goes into the slot of the formation item picked before; SetHeroPosition
		// listeners get an ArrayList holding that slot and the role's formation baby.
		int slot = TeamFormationController.getInstance().GetPreItem().Position;
		role.SetBabyFormation(data.id, slot);
		ArrayList args = new ArrayList();
		args.Add(slot);
		args.Add(role.GetFormationBabyNpc());
		TeamFormationController.getInstance().DispatchEvent("SetHeroPosition", args);
	}
}
