/*
 * Base for one formation slot. A caller sets root, then Init finds the frame, back frame, icon,
 * model picture, add marker, red dot and hint under it, so root must hold all of those children.
 * SetData only stores the object and Fresh does nothing here; both are virtual so subclasses can
 * extend them. OnDestroy drops every reference, including root and data.
 */
using UnityEngine;

public class FormationItem {
	public int Position;
	public GameObject root;
	public object data;
	public bool IsShow;

	protected UISprite mFrame;
	protected UISprite mFrameBack;
	protected AsynTexture mIcon;
	protected AsynTexture mModelPic;
	protected GameObject addpic;
	protected GameObject mHeroRed;
	protected GameObject mHint;

	public virtual void Init()
	{
		Transform tran = root.transform;
		mFrame = tran.FindChild("frame").GetComponent<UISprite>();
		mFrameBack = tran.FindChild("frameback").GetComponent<UISprite>();
		mIcon = tran.FindChild("icon").GetComponent<AsynTexture>();
		mModelPic = tran.FindChild("modelpic").GetComponent<AsynTexture>();
		addpic = tran.FindChild("add").gameObject;
		mHeroRed = tran.FindChild("red").gameObject;
		mHint = tran.FindChild("hint").gameObject;
	}

	public virtual void SetData(object _data)
	{
		data = _data;
	}

	public virtual void Fresh()
	{
	}

	public virtual void OnDestroy()
	{
		mFrame = null;
		mFrameBack = null;
		mIcon = null;
		mModelPic = null;
		addpic = null;
		mHeroRed = null;
		mHint = null;
		root = null;
		data = null;
	}
}
