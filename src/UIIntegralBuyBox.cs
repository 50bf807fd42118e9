using UnityEngine;

public class UIIntegralBuyBox : UIBase {
	private GameObject mClose;
	private GameObject mOk;
	private GameObject mAdd;
	private GameObject mSub;
	private UILabel mNum;
	private UILabel mPrice;
	private IntegralShopData mData;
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
		mData = ConfigManager.Instance.IntegralShopClass.GetData(IntegralMsgBuyController.getInstance().GetId());
		UISuitgiftbag.ShowReward(transform.FindChild("content/CC"), mData.type, mData.itemid, mData.num);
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

	private void ShowCount()
	{
		mNum.text = mCount + string.Empty;
		mPrice.text = mData.point * mCount + string.Empty;
	}

	private void OnClickAdd(GameObject go)
	{
		mCount++;
		ShowCount();
	}

	private void OnClickSub(GameObject go)
	{
		if (mCount > 1) {
			mCount--;
			ShowCount();
		}
	}

	private void OnClickOk(GameObject go)
	{
		IntIntDelegate callback = mOkCallBack;
		UIManager.CloseUI("force/ui/msgboxui/buyui");
		callback(mData.id, mCount);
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
