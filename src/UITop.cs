/*
 * Common top bar for windows. It finds the title sprite and a close button that closes this window
 * by its UIPath. Subclasses may override OnClickClose, and SetTopClose shows or hides the button.
 */
using UnityEngine;

public enum mlinType {
	LEGEND = 0,
	NAKED = 1,
}

public enum mchannelType {
	child = 1,
	googles = 2,
}

public class UITop : UIBase {
	protected UISprite mTitleLabel;
	private GameObject mTopClose;

	public override void OnInit()
	{
		base.OnInit();
		mTitleLabel = transform.FindChild("content/CT/top/title").GetComponent<UISprite>();
		mTopClose = transform.FindChild("content/CT/top/btnclose").gameObject;
		UIEventListener.Get(mTopClose).onClick = OnClickClose;
	}

	public void SetTopClose(bool show)
	{
		mTopClose.SetActive(show);
	}

	protected virtual void OnClickClose(GameObject go)
	{
		UIManager.CloseUI(UIPath);
	}

	public override void Destroy()
	{
		UIEventListener.Get(mTopClose).onClick = null;
		mTitleLabel = null;
		mTopClose = null;
		base.Destroy();
	}
}
