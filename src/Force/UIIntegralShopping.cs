/*
 * Points shop. Each config entry becomes a row cloned from a hidden template, and each row has a
 * buy button. A buy checks the price of one unit, then opens the quantity dialog. That dialog
 * calls Buy, which checks the total, deducts points, grants the reward and dispatches the points
 * event. The screen also listens to that event to refresh its points label, so a purchase updates
 * the label the same way as any other change to points.
 */
using UnityEngine;
using System.Collections.Generic;
using SDK.Lib;

namespace Force{
public class UIIntegralShopping : UIBase {
	private GameObject mClose;
	private GameObject mRank;
	private UILabel mPoint;
	private List<GameObject> mBuys = new List<GameObject>();

	public override void OnInit()
	{
		base.OnInit();
		mClose = transform.FindChild("content/CC/btnclose").gameObject;
		mRank = transform.FindChild("content/CC/btnrank").gameObject;
		mPoint = transform.FindChild("content/CC/point").GetComponent<UILabel>();
		Transform grid = transform.FindChild("content/CC/list/grid");
		GameObject template = transform.FindChild("content/CC/item").gameObject;
		// The template stays hidden so that only the clones show; each clone is activated after it
		// is placed.
		template.SetActive(false);
		List<IntegralShopData> rows = ConfigManager.Instance.IntegralShopClass.GetAllData();
		for (int i = 0; i < rows.Count; i++) {
			GameObject go = GameObjectTool.Instantiate(template);
			// The row name carries the shop id, which OnClickBuy parses back from the button's
			// parent. The button must therefore stay a direct child of its row.
			go.name = rows[i].id + "";
			go.transform.parent = grid;
			// Rows stack downwards 130 units apart: row 0 sits at y 0 and row 2 at y -260.
			go.transform.localPosition = new Vector3(0, -130 * i, 0);
			go.transform.localScale = Vector3.one;
			go.SetActive(true);
			UISuitgiftbag.ShowReward(go.transform, rows[i].type, rows[i].itemid, rows[i].num);
			go.transform.FindChild("point").GetComponent<UILabel>().text = rows[i].point + "";
			GameObject buy = go.transform.FindChild("btnbuy").gameObject;
			UIEventListener.Get(buy).onClick = OnClickBuy;
			mBuys.Add(buy);
		}
		UIEventListener.Get(mClose).onClick = OnClickClose;
		UIEventListener.Get(mRank).onClick = OnClickRank;
		IClientEventManager.ClientDispatcher.AddEventListener(CarbonLabelController.Event_GetLabPoint, ShowPoint);
		// Called once directly so the label is filled before any event arrives.
		ShowPoint(null);
	}

	private void ShowPoint(object obj)
	{
		mPoint.text = ServiceManager.ServiceScene.GetMainRole().GetLabPoint() + "";
	}

	private void OnClickBuy(GameObject go)
	{
		IntegralShopData data = ConfigManager.Instance.IntegralShopClass.GetData(int.Parse(go.transform.parent.name));
		if (ServiceManager.ServiceScene.GetMainRole().GetLabPoint() < data.point) {
			NotEnoughPoint();
			return;
		}
		// Buy is passed as the dialog's confirm callback. The count is chosen in the dialog, so
		// the total is checked again in Buy.
		IntegralMsgBuyController.getInstance().SetContent(data.id, data.type, Buy, null);
		IntegralMsgBuyController.getInstance().InitUI();
	}

	private void Buy(int id, int count)
	{
		IntegralShopData data = ConfigManager.Instance.IntegralShopClass.GetData(id);
		RoleObject role = ServiceManager.ServiceScene.GetMainRole();
		// The total is the unit price times the count: 50 points times 3 is 150. With fewer points
		// than that, nothing changes.
		if (role.GetLabPoint() < data.point * count) {
			NotEnoughPoint();
			return;
		}
		// Points are taken before the reward is granted, and the reward amount is scaled by the
		// count as well.
		role.AddLabPoint(-data.point * count);
		ServiceManager.AddReward(data.type, data.itemid, data.num * count);
		MsgHintController.getInstance().ShopHint(TextItemManager.getInstance().GetText("Shoppingwin"));
		PlayBuySuccessedSound();
		IClientEventManager.ClientDispatcher.DispatchEvent(CarbonLabelController.Event_GetLabPoint, null);
	}

	// Short of points: the diamond gift is offered (the gem gift is bought out before this shop opens),
	// and closing it leads to the label mode where points are won.
	private void NotEnoughPoint()
	{
		MsgHintController.getInstance().Hint(TextItemManager.getInstance().GetText("integral_notenough"));
		List<ChargeData> list = new List<ChargeData>();
		list.Add(ConfigManager.Instance.ChargeConfigClass.GetChargeData(1020));
		GiftPopupController.getInstance().SetShowGiftList(list);
		GiftPopupController.getInstance().InitUI();
		// The flag mirrors whether the popup actually came up; Destroy resets it to false when the
		// shop closes.
		IntegralShopRecommend.isXYshop = GiftPopupController.getInstance().GetUIInited;
	}

	private void OnClickRank(GameObject go)
	{
		RoleObject role = ServiceManager.ServiceScene.GetMainRole();
		// The round and time must be handed over before InitUI, because the rank screen reads them
		// in its OnInit.
		IntegralRankController.getInstance().SetRank(role.GetLabRound(), role.GetLabTime());
		IntegralRankController.getInstance().InitUI();
	}

	private void OnClickClose(GameObject go)
	{
		UIManager.CloseUI("force/ui/integralshopping/integralshopping");
	}

	public override void Destroy()
	{
		base.Destroy();
		// Every buy button collected in OnInit is unbound here, along with the close and rank
		// buttons.
		foreach (GameObject buy in mBuys) {
			UIEventListener.Get(buy).onClick = null;
		}
		UIEventListener.Get(mClose).onClick = null;
		UIEventListener.Get(mRank).onClick = null;
		IClientEventManager.ClientDispatcher.RemoveEventListener(CarbonLabelController.Event_GetLabPoint, ShowPoint);
		IntegralShopRecommend.isXYshop = false;
	}
}
}
