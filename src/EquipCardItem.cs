/*
 * A draggable equipment card: Init fills name, level, quality frame and icon from the item config
 * for its ItemObject, and a click equips that item on the hero selected in team formation, then
 * raises Event_SetHeroEquip with 2.
 */
using UnityEngine;

public class EquipCardItem : UIDragItem {
	public ItemObject data;

	public static EquipCardItem CreatItem(ItemObject _data, DragItemData parameter)
	{
		EquipCardItem item = new EquipCardItem();
		item.data = _data;
		item.CreatDragItem(parameter);
		return item;
	}

	public override void Init()
	{
		base.Init();
		// Looked up by item id, so equipment and props rows both work here.
		ItemsData item = ConfigManager.Instance.ItemsConfigClass.GetItemData(data.itemid);
		eg.FindChild("name").GetComponent<UILabel>().text = item.name;
		// addlevel is shown plus one, so 0 shows as level 1.
		eg.FindChild("level/num").GetComponent<UILabel>().text = string.Empty + (data.addlevel + 1);
		eg.FindChild("kuang").GetComponent<UISprite>().spriteName = LHelp.GetFrameSpriteNameByQuality(item.quality);
		eg.FindChild("pic").GetComponent<AsynTexture>().SetData(item.icon, Vector3.one);
		UIEventListener.Get(root).onClick = OnClickCard;
	}

	protected virtual void OnClickCard(GameObject go)
	{
		// The formation's selected item must hold an NpcObject, or the cast throws.
		NpcObject npc = (NpcObject)TeamFormationController.getInstance().GetPreItem().data;
		ServiceManager.ServiceScene.GetMainRole().SetHeroEquitment(npc, data);
		IClientEventManager.ClientDispatcher.DispatchEvent("Event_SetHeroEquip", 2);
	}
}
