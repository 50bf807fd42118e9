using UnityEngine;

public class WeaponCardItem : UIDragItem {
	public ItemObject data;

	public static WeaponCardItem CreatItem(ItemObject _data, DragItemData parameter)
	{
		WeaponCardItem item = new WeaponCardItem();
		item.data = _data;
		item.CreatDragItem(parameter);
		return item;
	}

	public override void Init()
	{
		throw new System.NotImplementedException();
	}
}
