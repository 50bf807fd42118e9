/*
 * Builds a tab and a gift panel for each gift shop id, both named by that id, and highlights the
 * tab stored in GiftShoppingController. A tab click stores the new tab, hides every panel, moves
 * the highlight and dispatches GiftShopChangeTab with the tab name. OnChangeTab, listening on the
 * same controller, then activates the panel whose name matches the stored tab.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGiftShopping : UIBase {
	private GameObject mClose;
	private Transform mTabs;
	private Transform mGifts;
	private List<GiftInfoItem> mItems = new List<GiftInfoItem>();

	public override void OnInit()
	{
		base.OnInit();
		mClose = transform.FindChild("content/CC/btnclose").gameObject;
		mTabs = transform.FindChild("content/CC/tabs");
		mGifts = transform.FindChild("content/CC/gifts");
		GameObject tab = mTabs.FindChild("tab").gameObject;
		GameObject gift = mGifts.FindChild("gift").gameObject;
		tab.SetActive(false);
		gift.SetActive(false);
		GiftShoppingController.getInstance().AddEventListener(GiftShoppingController.GiftShopChangeTab, OnChangeTab);
		List<int> ids = ConfigManager.Instance.ChargeShopConfigClass.GetAllGiftShopId();
		for (int i = 0; i < ids.Count; i++) {
			GameObject t = GameObjectTool.Instantiate(tab);
			t.SetActive(true);
			t.name = ids[i] + string.Empty;
			t.transform.parent = mTabs;
			// Tabs stack downward 90 apart, while the gift panels all share one spot and are shown
			// one at a time.
			t.transform.localPosition = new Vector3(0, -90 * i, 0);
			t.transform.localScale = Vector3.one;
			t.transform.FindChild("name").GetComponent<UILabel>().text = ConfigManager.Instance.ChargeShopConfigClass.GetChargeShopData(ids[i]).name;
			UIEventListener.Get(t).onClick = OnClickTab;
			GameObject g = GameObjectTool.Instantiate(gift);
			// The panel is not activated here; OnChangeTab turns it on.
			g.name = t.name;
			g.transform.parent = mGifts;
			g.transform.localPosition = Vector3.zero;
			g.transform.localScale = Vector3.one;
			mItems.Add(GiftInfoItem.CreateItem(ids[i], g));
		}
		ShowTab();
		UIEventListener.Get(mClose).onClick = OnClickClose;
	}

	private void OnClickTab(GameObject go)
	{
		GiftShoppingController.getInstance().SetGiftShopTab(int.Parse(go.name));
		foreach (GiftInfoItem item in mItems) {
			item.Activefalse();
		}
		ShowTab();
		GiftShoppingController.getInstance().DispatchEvent(GiftShoppingController.GiftShopChangeTab, go.name);
	}

	private void ShowTab()
	{
		string tab = GiftShoppingController.getInstance().GetGiftShopTab() + string.Empty;
		for (int i = 0; i < mTabs.childCount; i++) {
			// Highlights the child whose name equals the stored tab id; the hidden template tab,
			// named tab, never matches a number.
			mTabs.GetChild(i).FindChild("on").gameObject.SetActive(mTabs.GetChild(i).name == tab);
		}
	}

	private void OnChangeTab(object obj)
	{
		// Ignores events for any tab other than the stored one.
		if ((string)obj == GiftShoppingController.getInstance().GetGiftShopTab() + string.Empty) {
			mGifts.FindChild((string)obj).gameObject.SetActive(true);
		}
	}

	private void OnClickClose(GameObject go)
	{
		UIManager.CloseUI("force/ui/giftshopping/giftshopping");
	}

	public override void Destroy()
	{
		base.Destroy();
		GiftShoppingController.getInstance().RemoveEventListener(GiftShoppingController.GiftShopChangeTab, OnChangeTab);
		foreach (GiftInfoItem item in mItems) {
			item.Destroy();
		}
		mItems.Clear();
		UIEventListener.Get(mClose).onClick = null;
		mClose = null;
	}
}
