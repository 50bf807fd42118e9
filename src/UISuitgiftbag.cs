/*
 * Offers a gift bag bought with a real payment. OnInit reads the charge record chosen by
 * GetChargeId, its shop pay id, name, price and reward list, and fills one reward slot per entry.
 * Buy passes the pay id to DXIGame.Pay. The answer comes back as Event_PayCallBack, which grants
 * every reward, records the purchase on the main role, raises Event_UserUserBuyGift and closes the
 * window. The listener is added in OnInit and removed in Destroy.
 */
using UnityEngine;

public class UISuitgiftbag : UIBase {
	private GameObject mClose;
	private GameObject mBuy;
	private ChargeData mChargeData;
	private string mPayId;
	private string[] mItems;

	public override void OnInit()
	{
		base.OnInit();
		mClose = transform.FindChild("content/CC/btnclose").gameObject;
		mBuy = transform.FindChild("content/CC/btnbuy").gameObject;
		mChargeData = ConfigManager.Instance.ChargeConfigClass.GetChargeData(GetChargeId());
		mPayId = ConfigManager.Instance.ChargeShopConfigClass.GetChargeShopData(mChargeData.id).payid;
		transform.FindChild("content/CC/name").GetComponent<UILabel>().text = mChargeData.name;
		transform.FindChild("content/CC/price").GetComponent<UILabel>().text = string.Format(TextItemManager.getInstance().GetText("packagecharge"), mChargeData.sale);
		// items is a ';'-separated list of 'type,id,num' triples. For example, "1,0,500;3,2001,1"
		// fills rewards/0 and rewards/1, so the prefab needs a rewards/<i> child for each entry.
		mItems = mChargeData.items.Split(';');
		for (int i = 0; i < mItems.Length; i++) {
			string[] arr = mItems[i].Split(',');
			ShowReward(transform.FindChild("content/CC/rewards/" + i), int.Parse(arr[0]), int.Parse(arr[1]), int.Parse(arr[2]));
		}
		UIEventListener.Get(mClose).onClick = OnClickClose;
		UIEventListener.Get(mBuy).onClick = OnClickBuy;
		IClientEventManager.ClientDispatcher.AddEventListener("Event_PayCallBack", OnPayCallBack);
	}

	/// <summary>
	/// Subclasses may pick another charge record; this one gives 1029 or 1025 from the controller's
	/// flag.
	/// </summary>
	protected virtual int GetChargeId()
	{
		return SuitgiftbagController.getInstance().IsXJFchange ? 1029 : 1025;
	}

	public static void ShowReward(Transform item, int type, int id, int num)
	{
		// Types 1 and 2 use fixed icons, type 3 an item's icon from config, and any other type a
		// hero's icon.
		string icon = type == 1 ? "force/icons/item/gold" : type == 2 ? "force/icons/item/coin" : type == 3 ? ConfigManager.Instance.ItemsConfigClass.GetItemData(id).icon : ConfigManager.Instance.HeroConfigClass.GetHeroData(id).icon;
		item.FindChild("icon").GetComponent<AsynTexture>().SetData(icon, Vector3.one);
		item.FindChild("name").GetComponent<UILabel>().text = ServiceManager.GetRewardName(type, id, num);
	}

	private void OnClickBuy(GameObject go)
	{
		DXIGame.Pay(mPayId);
	}

	private void OnPayCallBack(object obj)
	{
		// The callback arrives for any payment; only answers that match this bag's pay id are
		// handled.
		if (!IAPPropID.IDContrains(mPayId, (string)obj)) {
			return;
		}
		ServiceManager.ServiceScene.GetMainRole().SetAstrictshop(mChargeData.id + "");
		for (int i = 0; i < mItems.Length; i++) {
			string[] arr = mItems[i].Split(',');
			string name = ServiceManager.AddReward(int.Parse(arr[0]), int.Parse(arr[1]), int.Parse(arr[2]));
			// Hints are staggered 0.4 s apart, so the third reward's hint comes after 0.8 s.
			MsgHintController.getInstance().DelayHint(string.Format(TextItemManager.getInstance().GetText("lottery_hint_get_hint"), name), 0.4f * i);
		}
		IClientEventManager.ClientDispatcher.DispatchEvent("Event_UserUserBuyGift", null);
		UIManager.CloseUI(UIPath);
	}

	protected virtual void OnClickClose(GameObject go)
	{
		UIManager.CloseUI(UIPath);
	}

	public override void Destroy()
	{
		base.Destroy();
		UIEventListener.Get(mClose).onClick = null;
		UIEventListener.Get(mBuy).onClick = null;
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_PayCallBack", OnPayCallBack);
	}
}
