using UnityEngine;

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
		throw new System.NotImplementedException();
	}
}
