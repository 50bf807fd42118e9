using UnityEngine;

public class UIEquitmentDetail : UIBase {
	private GameObject mClose;

	public override void OnInit()
	{
		base.OnInit();
		Init();
	}

	private void Init()
	{
		mClose = transform.FindChild("content/CC/btnclose").gameObject;
		object data = EquitmentDetailController.getInstance().GetData();
		int id = (data is ItemObject) ? ((ItemObject)data).itemid : (int)data;
		EquitmentData equip = (EquitmentData)ConfigManager.Instance.ItemsConfigClass.GetItemData(id);
		transform.FindChild("content/CC/icon").GetComponent<AsynTexture>().SetData(equip.icon, Vector3.one);
		transform.FindChild("content/CC/kuang").GetComponent<UISprite>().spriteName = LHelp.GetFrameSpriteNameByQuality(equip.quality);
		transform.FindChild("content/CC/kuangbg").GetComponent<UISprite>().spriteName = LHelp.GetFrameBackSpriteNameByQuality(equip.quality);
		UILabel name = transform.FindChild("content/CC/name").GetComponent<UILabel>();
		name.text = equip.name;
		name.color = LHelp.GetNameColorByQuality(equip.quality);
		transform.FindChild("content/CC/prop").GetComponent<UILabel>().text = equip.baseprops[0].PropValue + string.Empty;
		transform.FindChild("content/CC/desc").GetComponent<UILabel>().text = equip.desc;
		UIEventListener.Get(mClose).onClick = OnClickClose;
	}

	private void OnClickClose(GameObject go)
	{
		UIManager.CloseUI("force/ui/detailui/equipmentdetailui");
	}

	public override void Destroy()
	{
		base.Destroy();
		UIEventListener.Get(mClose).onClick = null;
		mClose = null;
	}
}
