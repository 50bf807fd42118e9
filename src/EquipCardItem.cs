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
		throw new System.NotImplementedException();
	}
}
