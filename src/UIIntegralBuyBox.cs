using UnityEngine;

public class UIIntegralBuyBox : UIBase {
	public override void OnInit()
	{
		throw new System.NotImplementedException();
	}

	private IntIntDelegate mOkCallBack;
	private VoidDelegate mCloseCallBack;

	public void SetContent(IntIntDelegate okCallBack, VoidDelegate closeCallBack)
	{
		mOkCallBack = okCallBack;
		mCloseCallBack = closeCallBack;
	}
}
