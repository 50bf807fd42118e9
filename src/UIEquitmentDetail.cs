/*
 * Shows one equipment's icon, frames, name, property and description, reading from
 * EquitmentDetailController either an ItemObject or a plain item id. Change and unload buttons
 * appear only when the controller's type is 1. Both close the screen and send an event carrying
 * the equipment subtype; unload first clears the item's hero and syncs the item.
 */
using UnityEngine;

public class UIEquitmentDetail : UIBase {
	private GameObject mClose;
	private GameObject mChange;
	private GameObject mUnload;
	private ItemObject mItem;
	private int mSubtype;

	public override void OnInit()
	{
		base.OnInit();
		Init();
	}

	private void Init()
	{
		mClose = transform.FindChild("content/CC/btnclose").gameObject;
		object data = EquitmentDetailController.getInstance().GetData();
		// A boxed int is taken as the item id, and mItem is then null.
		int id = (data is ItemObject) ? ((ItemObject)data).itemid : (int)data;
		EquitmentData equip = (EquitmentData)ConfigManager.Instance.ItemsConfigClass.GetItemData(id);
		mItem = data as ItemObject;
		// Kept as a field so the events sent after the screen closes still have it.
		mSubtype = equip.subtype;
		mChange = transform.FindChild("content/CC/btnchange").gameObject;
		mUnload = transform.FindChild("content/CC/btnunload").gameObject;
		// Type 1 shows both change and unload; other types, such as the backpack's 4, hide them.
		mChange.SetActive(EquitmentDetailController.getInstance().GetType() == 1);
		mUnload.SetActive(EquitmentDetailController.getInstance().GetType() == 1);
		UIEventListener.Get(mChange).onClick = OnClickChange;
		UIEventListener.Get(mUnload).onClick = OnClickUnload;
		transform.FindChild("content/CC/icon").GetComponent<AsynTexture>().SetData(equip.icon, Vector3.one);
		transform.FindChild("content/CC/kuang").GetComponent<UISprite>().spriteName = LHelp.GetFrameSpriteNameByQuality(equip.quality);
		transform.FindChild("content/CC/kuangbg").GetComponent<UISprite>().spriteName = LHelp.GetFrameBackSpriteNameByQuality(equip.quality);
		UILabel name = transform.FindChild("content/CC/name").GetComponent<UILabel>();
		name.text = equip.name;
		name.color = LHelp.GetNameColorByQuality(equip.quality);
		// Shows only the first base property's value.
		transform.FindChild("content/CC/prop").GetComponent<UILabel>().text = equip.baseprops[0].PropValue + string.Empty;
		transform.FindChild("content/CC/desc").GetComponent<UILabel>().text = equip.desc;
		UIEventListener.Get(mClose).onClick = OnClickClose;
	}

	private void OnClickClose(GameObject go)
	{
		UIManager.CloseUI("force/ui/detailui/equipmentdetailui");
	}

	private void OnClickChange(GameObject go)
	{
		UIManager.CloseUI("force/ui/detailui/equipmentdetailui");
		IClientEventManager.ClientDispatcher.DispatchEvent("Event_SetHeroEquipChange", mSubtype);
	}

	private void OnClickUnload(GameObject go)
	{
		// mItem is used before CloseUI because Destroy sets it to null.
		mItem.equipheroid = 0;
		ServiceManager.UpdateItemInfo(mItem.itemid, mItem.num);
		UIManager.CloseUI("force/ui/detailui/equipmentdetailui");
		IClientEventManager.ClientDispatcher.DispatchEvent("Event_PowerChange", null);
		IClientEventManager.ClientDispatcher.DispatchEvent("Event_SetHeroEquipUnLoad", mSubtype);
	}

	public override void Destroy()
	{
		base.Destroy();
		UIEventListener.Get(mClose).onClick = null;
		UIEventListener.Get(mChange).onClick = null;
		UIEventListener.Get(mUnload).onClick = null;
		mClose = null;
		mItem = null;
	}
}
