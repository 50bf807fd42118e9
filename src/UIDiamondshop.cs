/*
 * Builds one diamondshop entry for each money id of kind 1, laid out in a row. Destroy tears the
 * entries down along with the close handler.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDiamondshop : UIBase {
	private GameObject mClose;
	private List<diamondshop> mItems = new List<diamondshop>();

	public override void OnInit()
	{
		base.OnInit();
		mClose = transform.FindChild("content/CC/btnclose").gameObject;
		transform.FindChild("content/CC/list").GetComponent<UIScrollView>();
		Transform grid = transform.FindChild("content/CC/list/grid");
		GameObject item = transform.FindChild("content/CC/item").gameObject;
		item.SetActive(false);
		List<int> ids = ConfigManager.Instance.MoneyConfigClass.GetAllMoneyId(1);
		for (int i = 0; i < ids.Count; i++) {
			DragItemData data = new DragItemData();
			data.index = i;
			// Entries sit 260 apart, so the fourth, i = 3, is at x = 780.
			data.position = new Vector3(i * 260, 0, 0);
			data.scale = Vector3.one;
			data.root = item;
			data.parent = grid;
			mItems.Add(diamondshop.CreateDiamond(ids[i], data));
		}
		UIEventListener.Get(mClose).onClick = OnClickClose;
	}

	private void OnClickClose(GameObject go)
	{
		UIManager.CloseUI("force/ui/diamondshopui/diamondshopui");
	}

	public override void Destroy()
	{
		base.Destroy();
		foreach (diamondshop item in mItems) {
			// Each entry releases itself through OnDestroy before the list is emptied.
			item.OnDestroy();
		}
		mItems.Clear();
		UIEventListener.Get(mClose).onClick = null;
		mClose = null;
	}
}
