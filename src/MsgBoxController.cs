/*
 * Singleton for the pop-up message box. SetContent stores the text with OK and close callbacks,
 * and the UI reads the text. A click clears both callbacks and then runs one of them, so each pair
 * fires at most once and a callback may set new content.
 */
using UnityEngine;

public class MsgBoxController : IController {
	private MsgBoxController()
	{
	}

	private static MsgBoxController _self = null;
	public static MsgBoxController getInstance()
	{
		if (_self == null) {
			_self = new MsgBoxController();
		}
		return _self;
	}

	private string mContent = string.Empty;
	private VoidDelegate mOkCallBack;
	private VoidDelegate mCancelCallBack;

	public override int GetAnchor()
	{
		return 4;
	}

	public override bool GetPop()
	{
		return true;
	}

	public override int GetPopEffect()
	{
		return 1;
	}

	public override Vector3 GetOffset()
	{
		return Vector3.zero;
	}

	public override string GetUIPath()
	{
		return "force/ui/msgboxui/msgboxui";
	}

	public void SetContent(string content, VoidDelegate okCallBack, VoidDelegate closeCallBack)
	{
		mContent = content;
		mOkCallBack = okCallBack;
		mCancelCallBack = closeCallBack;
	}

	public string GetContent()
	{
		return mContent;
	}

	public void InitUI()
	{
		if (GetUIInited == true) {
			return;
		}
		base.InitUI(new UIMsgBox());
	}

	public void ClickOK()
	{
		VoidDelegate callback = mOkCallBack;
		mOkCallBack = null;
		mCancelCallBack = null;
		if (callback != null) {
			callback();
		}
	}

	public void ClickClose()
	{
		VoidDelegate callback = mCancelCallBack;
		mOkCallBack = null;
		mCancelCallBack = null;
		if (callback != null) {
			callback();
		}
	}

	public override void DestroyUI()
	{
		// An open box is closed through UIManager; the base teardown runs only when no box is
		// open.
		if (UIManager.GetUI(GetUIPath()) != null) {
			UIManager.CloseUI(GetUIPath());
			return;
		}
		base.DestroyUI();
	}
}
