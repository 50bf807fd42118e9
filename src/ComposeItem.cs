using UnityEngine;
using System.Collections.Generic;

public enum ComposeState {
	ENOUGH,
	STUFF_UPGRADE,
	STUFF_EQUIPMENTING,
}

public enum ComposeStuffState {
	FORMATION = 1,
}

public enum ComposeStuffGetLintType {
	LINT_LOTTERY = 1,
	LINT_SHOP = 2,
	LINT_CARBON = 3,
	LINT_NEXTCARBON = 4,
	LINT_VIP = 5,
}

public class ComposeItem : UIDragItem {
	public int type;
	public ComposeData data;
	public List<StuffStateData> mStuffs = new List<StuffStateData>();
	public bool IsContent;
	public int State;

	public static ComposeItem CreatItem(int _type, ComposeData _data, DragItemData parameter)
	{
		ComposeItem item = new ComposeItem();
		item.type = _type;
		item.data = _data;
		item.CheckContent();
		item.CreatDragItem(parameter);
		return item;
	}

	public override void Init()
	{
		throw new System.NotImplementedException();
	}

	public void CheckContent()
	{
		throw new System.NotImplementedException();
	}

	public void SelectItem()
	{
		throw new System.NotImplementedException();
	}

	public void CancelItem()
	{
		throw new System.NotImplementedException();
	}
}
