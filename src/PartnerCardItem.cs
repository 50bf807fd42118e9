using UnityEngine;

public class PartnerCardItem : UIDragItem {
	public int data;

	public static PartnerCardItem CreatItem(int _data, DragItemData parameter)
	{
		PartnerCardItem item = new PartnerCardItem();
		item.data = _data;
		item.CreatDragItem(parameter);
		return item;
	}

	public override void Init()
	{
		throw new System.NotImplementedException();
	}
}
