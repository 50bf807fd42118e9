/*
 * Shows one equipment item, taken from EquipmentInfoController, with its three gem slots and a
 * strip of the role's gems that are not set in any equipment. Clicking a free gem sets it into
 * this equipment unless three are already set, and clicking a filled slot takes its gem out. Both
 * go through SetGem, which changes the gem's equipitemid, syncs it, sends the power and equip
 * events and redraws the gems.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEquipmentInfo : UIBase {
	private GameObject mClose;
	private ItemObject mEquipment;
	private EquitmentData mData;
	private Transform mFree;
	private GameObject mFreeItem;
	private List<GameObject> mFreeGems = new List<GameObject>();

	public override void OnInit()
	{
		base.OnInit();
		mClose = transform.FindChild("content/CC/btnclose").gameObject;
		mFree = transform.FindChild("content/CC/free");
		mFreeItem = transform.FindChild("content/CC/freeitem").gameObject;
		mFreeItem.SetActive(false);
		mEquipment = (ItemObject)EquipmentInfoController.getInstance().GetData();
		mData = (EquitmentData)ConfigManager.Instance.ItemsConfigClass.GetItemData(mEquipment.itemid);
		transform.FindChild("content/CC/icon").GetComponent<AsynTexture>().SetData(mData.icon, Vector3.one);
		transform.FindChild("content/CC/kuang").GetComponent<UISprite>().spriteName = LHelp.GetFrameSpriteNameByQuality(mData.quality);
		UILabel name = transform.FindChild("content/CC/name").GetComponent<UILabel>();
		name.text = mData.name;
		name.color = LHelp.GetNameColorByQuality(mData.quality);
		// addlevel + 1 is summed before the string join, so an addlevel of 4 shows 5.
		transform.FindChild("content/CC/level").GetComponent<UILabel>().text = mEquipment.addlevel + 1 + string.Empty;
		UIEventListener.Get(mClose).onClick = OnClickClose;
		ShowGems();
	}

	private void ShowGems()
	{
		RoleObject role = ServiceManager.ServiceScene.GetMainRole();
		List<ItemObject> gems = role.GetDiamonodsByEquipmentId(mEquipment.itemid);
		for (int i = 0; i < 3; i++) {
			Transform slot = transform.FindChild("content/CC/gems/" + i);
			// Slot i shows an icon only when gem i exists: with two gems set, slot 2 stays empty.
			slot.FindChild("icon").gameObject.SetActive(i < gems.Count);
			if (i < gems.Count) {
				slot.FindChild("icon").GetComponent<AsynTexture>().SetData(ConfigManager.Instance.ItemsConfigClass.GetItemData(gems[i].itemid).icon, Vector3.one);
			}
			// Slot objects are named 0 to 2, and OnClickSlot parses that name as the gem index.
			UIEventListener.Get(slot.gameObject).onClick = OnClickSlot;
		}
		foreach (GameObject go in mFreeGems) {
			GameObjectTool.Destroy(go);
		}
		mFreeGems.Clear();
		foreach (ItemObject gem in role.GetItemsByType(5)) {
			// A non-zero equipitemid means the gem is already set in some equipment, so it is left
			// out of the free strip.
			if (gem.equipitemid != 0) {
				continue;
			}
			ItemsData data = ConfigManager.Instance.ItemsConfigClass.GetItemData(gem.itemid);
			GameObject go = GameObjectTool.Instantiate(mFreeItem);
			go.SetActive(true);
			go.name = gem.itemid + string.Empty;
			go.transform.parent = mFree;
			// Free gems line up 120 apart in the order kept, so the third is at x = 240.
			go.transform.localPosition = new Vector3(mFreeGems.Count * 120, 0, 0);
			go.transform.localScale = Vector3.one;
			go.transform.FindChild("icon").GetComponent<AsynTexture>().SetData(data.icon, Vector3.one);
			go.transform.FindChild("name").GetComponent<UILabel>().text = data.name + "x" + gem.num;
			UIEventListener.Get(go).onClick = OnClickFree;
			mFreeGems.Add(go);
		}
	}

	private void OnClickFree(GameObject go)
	{
		// Three slots are the limit, so a fourth gem is refused.
		if (ServiceManager.ServiceScene.GetMainRole().GetDiamonodsByEquipmentId(mEquipment.itemid).Count >= 3) {
			return;
		}
		SetGem(int.Parse(go.name), mEquipment.itemid);
	}

	private void OnClickSlot(GameObject go)
	{
		List<ItemObject> gems = ServiceManager.ServiceScene.GetMainRole().GetDiamonodsByEquipmentId(mEquipment.itemid);
		int i = int.Parse(go.name);
		if (i < gems.Count) {
			// An equipitemid of 0 puts the gem back into the free strip.
			SetGem(gems[i].itemid, 0);
		}
	}

	private void SetGem(int gemid, int equipitemid)
	{
		ItemObject gem = ServiceManager.ServiceScene.GetMainRole().GetItem(gemid);
		gem.equipitemid = equipitemid;
		ServiceManager.UpdateItemInfo(gem.itemid, gem.num);
		IClientEventManager.ClientDispatcher.DispatchEvent("Event_PowerChange", null);
		IClientEventManager.ClientDispatcher.DispatchEvent("Event_SetHeroEquip", mData.subtype);
		// Redraws from the role's current items, so the slots and the free strip match the change.
		ShowGems();
	}

	private void OnClickClose(GameObject go)
	{
		UIManager.CloseUI("force/ui/growupui/equipgrowupui");
	}

	public override void Destroy()
	{
		base.Destroy();
		UIEventListener.Get(mClose).onClick = null;
		mClose = null;
		mEquipment = null;
	}
}
