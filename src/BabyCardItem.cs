using UnityEngine;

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
		throw new System.NotImplementedException();
	}
}
