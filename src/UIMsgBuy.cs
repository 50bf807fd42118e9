/*
 * Buy dialog for a count of one shop item. ShowItem loads the item and its price, the plus and
 * minus buttons change the count from 1 upward, and the labels show count times unit price. Ok
 * passes the id and count to the callback set by SetContent, and close calls the other callback;
 * both close the dialog first. Subclasses override ShowItem and GetPrice for other shops.
 */
using UnityEngine;

public class UIMsgBuy : UIBase {
	private GameObject mClose;
	private GameObject mOk;
	private GameObject mAdd;
	private GameObject mSub;
	private UILabel mNum;
	private UILabel mPrice;
	private ShopsData mShop;
	protected int mId;
	private int mCount = 1;

	public override void OnInit()
	{
		base.OnInit();
		mClose = transform.FindChild("content/CC/btnclose").gameObject;
		mOk = transform.FindChild("content/CC/btnok").gameObject;
		mAdd = transform.FindChild("content/CC/add").gameObject;
		mSub = transform.FindChild("content/CC/sub").gameObject;
		mNum = transform.FindChild("content/CC/num").GetComponent<UILabel>();
		mPrice = transform.FindChild("content/CC/price").GetComponent<UILabel>();
		// ShowItem must run before ShowCount, which prices through the data ShowItem loads.
		ShowItem();
		UIEventListener.Get(mClose).onClick = OnClickClose;
		UIEventListener.Get(mOk).onClick = OnClickOk;
		UIEventListener.Get(mAdd).onClick = OnClickAdd;
		UIEventListener.Get(mSub).onClick = OnClickSub;
		ShowCount();
	}

	private IntIntDelegate mOkCallBack;
	private VoidDelegate mCloseCallBack;

	public void SetContent(IntIntDelegate okCallBack, VoidDelegate closeCallBack)
	{
		mOkCallBack = okCallBack;
		mCloseCallBack = closeCallBack;
	}

	protected virtual void ShowItem()
	{
		mId = MsgBuyController.getInstance().GetId();
		mShop = ConfigManager.Instance.ShopConfigClass.getShopsData(mId);
		ItemsData item = ConfigManager.Instance.ItemsConfigClass.GetItemData(mId);
		transform.FindChild("content/CC/name").GetComponent<UILabel>().text = item.name;
		transform.FindChild("content/CC/icon").GetComponent<AsynTexture>().SetData(item.icon, Vector3.one);
		transform.FindChild("content/CC/pricepic").GetComponent<UISprite>().spriteName = mShop.coin == 0 ? "diamond" : "gold";
	}

	protected virtual int GetPrice()
	{
		// A coin of 0 means the item is priced in gold, matching the diamond sprite that ShowItem
		// picks.
		return mShop.coin == 0 ? mShop.gold : mShop.coin;
	}

	private void ShowCount()
	{
		mNum.text = mCount + string.Empty;
		// A unit price of 50 with a count of 3 shows 150.
		mPrice.text = GetPrice() * mCount + string.Empty;
	}

	private void OnClickAdd(GameObject go)
	{
		mCount++;
		ShowCount();
	}

	private void OnClickSub(GameObject go)
	{
		// The count never drops below 1.
		if (mCount > 1) {
			mCount--;
			ShowCount();
		}
	}

	private void OnClickOk(GameObject go)
	{
		// The callback is copied first because CloseUI runs Destroy, which clears it.
		IntIntDelegate callback = mOkCallBack;
		UIManager.CloseUI("force/ui/msgboxui/buyui");
		if (callback != null) {
			callback(mId, mCount);
		}
	}

	private void OnClickClose(GameObject go)
	{
		VoidDelegate callback = mCloseCallBack;
		UIManager.CloseUI("force/ui/msgboxui/buyui");
		if (callback != null) {
			callback();
		}
	}

	public override void Destroy()
	{
		base.Destroy();
		UIEventListener.Get(mClose).onClick = null;
		UIEventListener.Get(mOk).onClick = null;
		UIEventListener.Get(mAdd).onClick = null;
		UIEventListener.Get(mSub).onClick = null;
		mOkCallBack = null;
		mCloseCallBack = null;
	}
}
