/*
 * Fills the detail screen from PropDetailController's type and int data. Types 2 and 3 show a
 * currency with the data as the amount, type 4 shows an occ entry by id, and any other type shows
 * an item by id with its description. The name color and frames then follow the chosen quality.
 */
using UnityEngine;

public class UIPropDetail : UIBase {
	private GameObject mClose;
	private AsynTexture mIcon;
	private UISprite mFrame;
	private UISprite mFramebg;
	private UILabel mName;
	private UILabel mNum;
	private UILabel mDesc;

	public override void OnInit()
	{
		base.OnInit();
		Init();
	}

	private void Init()
	{
		mClose = transform.FindChild("content/CC/btnclose").gameObject;
		mIcon = transform.FindChild("content/CC/icon").GetComponent<AsynTexture>();
		mFrame = transform.FindChild("content/CC/kuang").GetComponent<UISprite>();
		mFramebg = transform.FindChild("content/CC/kuangbg").GetComponent<UISprite>();
		mName = transform.FindChild("content/CC/name").GetComponent<UILabel>();
		mNum = transform.FindChild("content/CC/num").GetComponent<UILabel>();
		mDesc = transform.FindChild("content/CC/desc").GetComponent<UILabel>();
		int type = PropDetailController.getInstance().GetType();
		int data = (int)PropDetailController.getInstance().GetData();
		// Currency types keep this default quality of 3; the other branches replace it.
		int quality = 3;
		// Cleared first, so branches that set no count or description leave them empty.
		mNum.text = string.Empty;
		mDesc.text = string.Empty;
		if (type == 2 || type == 3)
		{
			mIcon.SetData(type == 2 ? "force/icons/item/coin" : "force/icons/item/gold", Vector3.one);
			mName.text = TextItemManager.getInstance().GetText(type == 2 ? "gold" : "diamond");
			mNum.text = data + string.Empty;
		}
		else if (type == 4)
		{
			OccData occ = ConfigManager.Instance.OccConfigClass.GetOccData(data);
			mIcon.SetData(occ.icon, Vector3.one);
			mName.text = occ.name;
			quality = occ.quality;
		}
		else
		{
			// The backpack opens this with type 1 and an item id, which lands here.
			ItemsData item = ConfigManager.Instance.ItemsConfigClass.GetItemData(data);
			mIcon.SetData(item.icon, Vector3.one);
			mName.text = item.name;
			mDesc.text = item.desc;
			quality = item.quality;
		}
		mName.color = LHelp.GetNameColorByQuality(quality);
		mFrame.spriteName = LHelp.GetFrameSpriteNameByQuality(quality);
		mFramebg.spriteName = LHelp.GetFrameBackSpriteNameByQuality(quality);
		UIEventListener.Get(mClose).onClick = OnClickClose;
	}

	private void OnClickClose(GameObject go)
	{
		UIManager.CloseUI("force/ui/detailui/itemdetailui");
	}

	public override void Destroy()
	{
		base.Destroy();
		UIEventListener.Get(mClose).onClick = null;
		mClose = null;
	}
}
