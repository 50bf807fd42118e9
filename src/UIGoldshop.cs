/*
 * Lists every money pack of kind 2 as a row with its amount, icon and price, and starts a payment
 * for the pack whose buy button is clicked. Results come back as Event_PayCallBack, listened to
 * from OnInit to Destroy. Each pack whose payid matches the reported id adds its amount of coin
 * and plays the buy sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGoldshop : UIBase {
	private GameObject mClose;
	private List<MoneyData> mPacks = new List<MoneyData>();

	public override void OnInit()
	{
		base.OnInit();
		mClose = transform.FindChild("content/CC/btnclose").gameObject;
		Transform grid = transform.FindChild("content/CC/list/grid");
		GameObject item = transform.FindChild("content/CC/item").gameObject;
		item.SetActive(false);
		string numgold = TextItemManager.getInstance().GetText("numgold");
		string packagecharge = TextItemManager.getInstance().GetText("packagecharge");
		foreach (int id in ConfigManager.Instance.MoneyConfigClass.GetAllMoneyId(2)) {
			MoneyData money = ConfigManager.Instance.MoneyConfigClass.GetMoneyData(id);
			GameObject go = GameObjectTool.Instantiate(item);
			go.SetActive(true);
			// The row name is its index in mPacks, which OnClickBuy parses back.
			go.name = mPacks.Count + string.Empty;
			go.transform.parent = grid;
			go.transform.localPosition = new Vector3(mPacks.Count * 260, 0, 0);
			go.transform.localScale = Vector3.one;
			go.transform.FindChild("num").GetComponent<UILabel>().text = string.Format(numgold, money.num);
			go.transform.FindChild("icon").GetComponent<AsynTexture>().SetData(money.icon, Vector3.one);
			go.transform.FindChild("on/btn/price").GetComponent<UILabel>().text = string.Format(packagecharge, money.rmb);
			UIEventListener.Get(go.transform.FindChild("on/btn").gameObject).onClick = OnClickBuy;
			mPacks.Add(money);
		}
		UIEventListener.Get(mClose).onClick = OnClickClose;
		IClientEventManager.ClientDispatcher.AddEventListener("Event_PayCallBack", OnPayCallBack);
	}

	private void OnClickBuy(GameObject go)
	{
		// The button sits at row/on/btn, so two parents up is the row: row 2 buys mPacks[2].
		DXIGame.Pay(mPacks[int.Parse(go.transform.parent.parent.name)].payid);
	}

	private void OnPayCallBack(System.Object obj)
	{
		foreach (MoneyData money in mPacks) {
			// The loop does not stop at a match, so every matching pack is credited.
			if (IAPPropID.IDContrains(money.payid, (string)obj)) {
				ServiceManager.ServiceScene.GetMainRole().AddCoin(money.num);
				GoldShopController.getInstance().PlayBuySuccessedSound();
			}
		}
	}

	private void OnClickClose(GameObject go)
	{
		UIManager.CloseUI("force/ui/goldshopui/goldshopui");
	}

	public override void Destroy()
	{
		base.Destroy();
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_PayCallBack", OnPayCallBack);
		UIEventListener.Get(mClose).onClick = null;
		mClose = null;
		mPacks.Clear();
	}
}
