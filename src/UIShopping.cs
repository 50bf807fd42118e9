/*
 * Shop screen with five tabs named 1 to 5. Each tab lists ShopRecommend cards for the shop ids of
 * its layout, set 260 apart. The chosen tab is stored in ShopController, so reopening the screen
 * shows the last tab picked.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIShopping : UIBase {
	private static readonly int[] TABS = { 1, 2, 3, 4, 5 };
	// The callers' pages: 1 every row, 2 to 5 the rows of card layout (ShopsData.tab) 1, 2, 4, 5.
	private static readonly int[] LAYOUTS = { 0, 0, 1, 2, 4, 5 };
	private GameObject mClose;
	private Transform mGrid;
	private GameObject mItem;
	private List<ShopRecommend> mItems = new List<ShopRecommend>();

	public override void OnInit()
	{
		base.OnInit();
		mClose = transform.FindChild("content/CC/btnclose").gameObject;
		transform.FindChild("content/CC/list").GetComponent<UIScrollView>();
		mGrid = transform.FindChild("content/CC/list/grid");
		mItem = transform.FindChild("content/CC/item").gameObject;
		mItem.SetActive(false);
		foreach (int tab in TABS) {
			UIEventListener.Get(transform.FindChild("content/CC/tabs/" + tab).gameObject).onClick = OnClickTab;
		}
		UIEventListener.Get(mClose).onClick = OnClickClose;
		ShowTab(ShopController.getInstance().Getflay());
	}

	private void OnClickTab(GameObject go)
	{
		ShopController.getInstance().Setflay(int.Parse(go.name));
		ShowTab(int.Parse(go.name));
	}

	private void ShowTab(int tab)
	{
		// Old cards are released before the tab's new list is built.
		ClearItems();
		foreach (int t in TABS) {
			transform.FindChild("content/CC/tabs/" + t + "/on").gameObject.SetActive(t == tab);
		}
		// The grid returns to its start, so a list that was scrolled begins again at its first
		// card.
		mGrid.localPosition = Vector3.zero;
		// Tab 3 reads LAYOUTS[3] = 2 and lists GetShopIds(2).
		List<int> ids = ConfigManager.Instance.ShopConfigClass.GetShopIds(LAYOUTS[tab]);
		for (int i = 0; i < ids.Count; i++) {
			DragItemData data = new DragItemData();
			data.index = i;
			// Cards sit 260 apart, so the fifth, i = 4, is at x = 1040.
			data.position = new Vector3(i * 260, 0, 0);
			data.scale = Vector3.one;
			data.root = mItem;
			data.parent = mGrid;
			mItems.Add(ShopRecommend.CreateRecommend(ids[i], data));
		}
	}

	private void ClearItems()
	{
		foreach (ShopRecommend item in mItems) {
			item.OnDestroy();
		}
		mItems.Clear();
	}

	private void OnClickClose(GameObject go)
	{
		UIManager.CloseUI("force/ui/shopping/shopping");
	}

	public override void Destroy()
	{
		base.Destroy();
		ClearItems();
		UIEventListener.Get(mClose).onClick = null;
		mClose = null;
	}
}
