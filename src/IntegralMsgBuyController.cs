/*
 * A singleton that opens a points purchase box centered and passes the stored confirm and close
 * callbacks into it. Callers must call SetContent before InitUI, because InitUI hands the
 * callbacks over right after opening.
 */
using UnityEngine;
using Force;
public class IntegralMsgBuyController : IController {
	private IntegralMsgBuyController()
	{
	}
	
	private static IntegralMsgBuyController _self = null;
	public static IntegralMsgBuyController getInstance()
	{
		if(_self == null){
			_self = new IntegralMsgBuyController();
		}
		return _self;
	}
	
	private UIIntegralBuyBox mUIBuyBox;
	private int mId;
    private int mType;
	/// <summary>
	/// Separate from the base close callback: base.DestroyUI never calls it, and only the box
	/// receives it.
	/// </summary>
	private VoidDelegate mCloseCallBack;
	private IntIntDelegate mOkCallBack;
	public override int GetAnchor ()
	{
		return UIGameInfo.ANCHOR_CENTER;
	}
	
	public override bool GetPop ()
	{
		return true;
	}
	public override int GetPopEffect ()
	{
		return UIPopEffect.Nothing;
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
		mUIBuyBox = new UIIntegralBuyBox();
		base.InitUI (mUIBuyBox);
		mUIBuyBox.SetContent (mOkCallBack, mCloseCallBack);
	}
	public override void DestroyUI ()
	{
		base.DestroyUI ();
		// The callbacks are cleared on close, but the id and type stay until the next SetContent.
		mOkCallBack = null;
		mCloseCallBack = null;
	}
	
	public void SetContent(int id, int type, IntIntDelegate okCallBack,VoidDelegate closeCallBack )
	{
		this.mId = id;
		this.mType = type;
		this.mCloseCallBack = closeCallBack;
		this.mOkCallBack = okCallBack;
	}
    public int GetId()
    {
        return this.mId;
    }
    public int GetType()
    {
        return this.mType;
    }
}
