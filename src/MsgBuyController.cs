/*
 * Singleton controller for a pop-up buy box. A caller first stores an id and the OK and cancel
 * callbacks with SetContent; InitUI then builds the view once and passes those callbacks to it.
 * DestroyUI drops the view and both callbacks, so SetContent must be called again before the next
 * InitUI.
 */
using UnityEngine;

public class MsgBuyController : IController {
	private MsgBuyController()
	{
	}

	private static MsgBuyController _self = null;
	public static MsgBuyController getInstance()
	{
		if(_self == null){
			_self = new MsgBuyController();
		}
		return _self;
	}

	private UIMsgBuy mUI;
	private int mId;
	private IntIntDelegate mOkCallBack;
	private VoidDelegate mCancelCallBack;

	public override int GetAnchor ()
	{
		return 4;
	}

	public override bool GetPop ()
	{
		return true;
	}

	public override int GetPopEffect ()
	{
		return 0;
	}

	public override Vector3 GetOffset ()
	{
		return Vector3.zero;
	}

	public override string GetUIPath ()
	{
		return "force/ui/msgboxui/buyui";
	}

	public void InitUI()
	{
		if (GetUIInited == true) {
			return;
		}
		mUI = new UIMsgBuy();
		base.InitUI (mUI);
		mUI.SetContent (mOkCallBack, mCancelCallBack);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
		mOkCallBack = null;
		mCancelCallBack = null;
	}

	public void SetContent(int id, int type, IntIntDelegate okCallBack, VoidDelegate cancelCallBack)
	{
		mId = id;
		mOkCallBack = okCallBack;
		mCancelCallBack = cancelCallBack;
	}

	public int GetId()
	{
		return mId;
	}
}
