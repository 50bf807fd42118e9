/*
 * Weapon card in the team formation list. Clicking it sets its item as the weapon of the NPC held
 * by TeamFormationController's GetPreItem, then raises Event_SetHeroEquip with 1.
 */
using UnityEngine;

public class WeaponCardItem : EquipCardItem {
	public static new WeaponCardItem CreatItem(ItemObject _data, DragItemData parameter)
	{
		WeaponCardItem item = new WeaponCardItem();
		item.data = _data;
		item.CreatDragItem(parameter);
		return item;
	}

	protected override void OnClickCard(GameObject go)
	{
		NpcObject npc = (NpcObject)TeamFormationController.getInstance().GetPreItem().data;
		ServiceManager.ServiceScene.GetMainRole().SetHeroWeapon(npc, data);
		IClientEventManager.ClientDispatcher.DispatchEvent("Event_SetHeroEquip", 1);
	}
}
