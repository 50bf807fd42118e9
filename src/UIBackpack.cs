/*
 * Lists the main role's items of one kind per tab, as rows copied from a hidden template. Each row
 * shows an icon, a quality frame, a colored name and a count, and piece rows also get a compose
 * button. ShowKind rebuilds the whole list at start, on tab clicks and on refresh. Each row is
 * named by its item id, which the click handlers parse back to fetch the item.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBackpack : UIBase {
	// The tabs' item kinds: equipment, gems, props and pieces.
	private static readonly int[] KINDS = { 2, 5, 1, 3 };
	private int mKind;
	private Transform mGrid;
	private GameObject mTemplate;
	private GameObject mClose;
	private List<GameObject> mTabs = new List<GameObject>();
	private List<GameObject> mItems = new List<GameObject>();

	public override void OnInit()
	{
		base.OnInit();
		mGrid = transform.FindChild("content/CC/list/grid");
		mTemplate = transform.FindChild("content/CC/item").gameObject;
		// The template stays hidden; only its activated copies are shown.
		mTemplate.SetActive(false);
		for (int i = 0; i < KINDS.Length; i++) {
			GameObject tab = transform.FindChild("content/CC/tabs/tab" + i).gameObject;
			tab.transform.FindChild("label").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("backpack_tab" + i);
			UIEventListener.Get(tab).onClick = OnClickTab;
			mTabs.Add(tab);
		}
		mClose = transform.FindChild("content/CC/btnclose").gameObject;
		UIEventListener.Get(mClose).onClick = OnClickClose;
		ShowKind(0);
	}

	// A piece compose sends Event_UIReFresh: the shown kind is listed again.
	public override void UIFresh(object args)
	{
		ShowKind(mKind);
	}

	private void OnClickTab(GameObject go)
	{
		// The clicked tab's position in mTabs is the kind index, because the tabs were added in
		// order tab0, tab1 and so on.
		ShowKind(mTabs.IndexOf(go));
	}

	private void ShowKind(int kind)
	{
		mKind = kind;
		for (int i = 0; i < mTabs.Count; i++) {
			mTabs[i].GetComponent<UISprite>().spriteName = i == kind ? "lightbtn" : "commonbtn";
		}
		foreach (GameObject old in mItems) {
			// Detaching each old row takes it out of the grid at once, before it is destroyed.
			old.transform.parent = null;
			GameObjectTool.Destroy(old);
		}
		mItems.Clear();
		List<ItemObject> items = ServiceManager.ServiceScene.GetMainRole().GetItemsByType(KINDS[kind]);
		for (int i = 0; i < items.Count; i++) {
			ItemsData data = ConfigManager.Instance.ItemsConfigClass.GetItemData(items[i].itemid);
			GameObject go = GameObjectTool.Instantiate(mTemplate);
			// The row name carries the item id that OnClickItem and OnClickCompose parse back.
			go.name = items[i].itemid + string.Empty;
			go.transform.parent = mGrid;
			// Rows stack downward 120 apart, so the third row, i = 2, sits at y = -240.
			go.transform.localPosition = new Vector3(0, -120 * i, 0);
			go.transform.localScale = Vector3.one;
			go.SetActive(true);
			go.transform.FindChild("icon").GetComponent<AsynTexture>().SetData(data.icon, Vector3.one);
			go.transform.FindChild("kuang").GetComponent<UISprite>().spriteName = LHelp.GetFrameSpriteNameByQuality(data.quality);
			UILabel name = go.transform.FindChild("name").GetComponent<UILabel>();
			name.text = data.name;
			name.color = LHelp.GetNameColorByQuality(data.quality);
			UILabel num = go.transform.FindChild("num").GetComponent<UILabel>();
			num.text = items[i].num + string.Empty;
			GameObject compose = go.transform.FindChild("btncompose").gameObject;
			// Only type 3 items get a recipe lookup. With 7 held and a piecenum of 10, the count
			// reads 7/10 and the compose button stays hidden.
			PieceData piece = data.type == 3 ? ConfigManager.Instance.RecipeidConfigClass.GetData(items[i].itemid) : null;
			compose.SetActive(piece != null && items[i].num >= piece.piecenum);
			if (piece != null) {
				num.text = items[i].num + "/" + piece.piecenum;
			}
			UIEventListener.Get(compose).onClick = OnClickCompose;
			UIEventListener.Get(go).onClick = OnClickItem;
			mItems.Add(go);
		}
	}

	private void OnClickItem(GameObject go)
	{
		ItemObject item = ServiceManager.ServiceScene.GetMainRole().GetItem(int.Parse(go.name));
		// Type 2 opens the equipment detail with type 4 and the whole item; every other type opens
		// the prop detail with type 1 and just the item id.
		if (ConfigManager.Instance.ItemsConfigClass.GetItemData(item.itemid).type == 2) {
			EquitmentDetailController.getInstance().SetType(4);
			EquitmentDetailController.getInstance().SetData(item);
			EquitmentDetailController.getInstance().InitUi();
		} else {
			PropDetailController.getInstance().SetType(1);
			PropDetailController.getInstance().SetData(item.itemid);
			PropDetailController.getInstance().InitUi();
		}
	}

	private void OnClickCompose(GameObject go)
	{
		// The button is a child of its row, so the parent's name gives the item id.
		BackpackController.getInstance().SetPicecCompose(ServiceManager.ServiceScene.GetMainRole().GetItem(int.Parse(go.transform.parent.name)));
	}

	private void OnClickClose(GameObject go)
	{
		UIManager.CloseUI("force/ui/backpackui/backpackui");
	}

	public override void Destroy()
	{
		base.Destroy();
		foreach (GameObject tab in mTabs) {
			UIEventListener.Get(tab).onClick = null;
		}
		UIEventListener.Get(mClose).onClick = null;
	}
}
