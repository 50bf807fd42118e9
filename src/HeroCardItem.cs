/*
 * A hero card in the formation picker. CreatItem stores the hero and builds the drag item, and
 * Init fills in the name, level, quality frame and portrait from the hero config, then wires a
 * click. A click puts this hero into the slot of the formation's current item and dispatches
 * "SetHeroPosition".
 */
using UnityEngine;
using System.Collections;

public class HeroCardItem : UIDragItem {
	public NpcObject data;

	public static HeroCardItem CreatItem(NpcObject _data, DragItemData parameter)
	{
		HeroCardItem item = new HeroCardItem();
		item.data = _data;
		item.CreatDragItem(parameter);
		return item;
	}

	public override void Init()
	{
		base.Init();
		HeroData hero = ConfigManager.Instance.HeroConfigClass.GetHeroData(data.npcId);
		eg.FindChild("name").GetComponent<UILabel>().text = hero.name;
		eg.FindChild("level/num").GetComponent<UILabel>().text = data.level + string.Empty;
		eg.FindChild("kuang").GetComponent<UISprite>().spriteName = LHelp.GetFrameSpriteNameByQuality(hero.quality);
		eg.FindChild("pic").GetComponent<AsynTexture>().SetData(hero.modelicon, Vector3.one);
		UIEventListener.Get(root).onClick = OnClickCard;
	}

	private void OnClickCard(GameObject go)
	{
		// The target slot is the Position of the controller's current item, and the event's list
		// carries the slot first, then the hero.
		int slot = TeamFormationController.getInstance().GetPreItem().Position;
		ServiceManager.ServiceScene.GetMainRole().SetHeroFormationOn(data, slot);
		ArrayList args = new ArrayList();
		args.Add(slot);
		args.Add(data);
		TeamFormationController.getInstance().DispatchEvent("SetHeroPosition", args);
	}
}
