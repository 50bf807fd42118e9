/*
 * Holds the compose enums and a drag-list entry for one recipe. A type of 0 marks a hero recipe,
 * checked against the hero table and the role's npcs; any other type is an item recipe, checked
 * against the items table and the bag. CreatItem checks the materials before building the view.
 * Init fills the name, icon and frame, and a click dispatches ChangeHeroData with the recipe's
 * index. Fresh draws the selection mark and a red dot when the recipe can be made now.
 */
using UnityEngine;
using System.Collections.Generic;

public enum ComposeState {
	ENOUGH,
	STUFF_UPGRADE,
	STUFF_EQUIPMENTING,
}

public enum ComposeStuffState {
	FORMATION = 1,
	LACK = 2,
}

public enum ComposeStuffGetLintType {
	LINT_LOTTERY = 1,
	LINT_SHOP = 2,
	LINT_CARBON = 3,
	LINT_NEXTCARBON = 4,
	LINT_VIP = 5,
}

public class ComposeItem : UIDragItem {
	public int type;
	public ComposeData data;
	public List<StuffStateData> mStuffs = new List<StuffStateData>();
	public bool IsContent;
	/// <summary>
	/// Holds a ComposeState value, which stays ENOUGH unless a material that was found is busy.
	/// </summary>
	public int State;

	public static ComposeItem CreatItem(int _type, ComposeData _data, DragItemData parameter)
	{
		ComposeItem item = new ComposeItem();
		item.type = _type;
		item.data = _data;
		item.CheckContent();
		item.CreatDragItem(parameter);
		return item;
	}

	private bool mSelected;

	public override void Init()
	{
		base.Init();
		string name;
		string icon;
		int quality;
		if (type == 0) {
			HeroData hero = ConfigManager.Instance.HeroConfigClass.GetHeroData(data.id);
			name = hero.name;
			icon = hero.icon;
			quality = hero.quality;
		} else {
			ItemsData item = ConfigManager.Instance.ItemsConfigClass.GetItemData(data.id);
			name = item.name;
			icon = item.icon;
			quality = item.quality;
		}
		eg.FindChild("name").GetComponent<UILabel>().text = name;
		eg.FindChild("icon").GetComponent<AsynTexture>().SetData(icon, Vector3.one);
		eg.FindChild("kuang").GetComponent<UISprite>().spriteName = LHelp.GetFrameSpriteNameByQuality(quality);
		UIEventListener.Get(root).onClick = OnClickItem;
		Fresh();
	}

	private void OnClickItem(GameObject go)
	{
		ComposeController.getInstance().DispatchEvent("ChangeHeroData", data.index);
	}

	// Each material is the player's own hero or item of the recipe's id: missing, or busy in the
	// formation or on a hero, it keeps the recipe from being composed.
	public void CheckContent()
	{
		RoleObject role = ServiceManager.ServiceScene.GetMainRole();
		mStuffs.Clear();
		IsContent = true;
		State = (int)ComposeState.ENOUGH;
		foreach (ComposeStuff stuff in data.mStuffs) {
			StuffStateData state = new StuffStateData();
			state.gettype = stuff.gettype;
			bool busy;
			if (type == 0) {
				// A free copy among the role's unformation npcs comes first; GetNpc's copy, which
				// may be busy, is used only when no free copy exists.
				state.herodata = role.GetUnFormationNpc().Find(n => n.npcId == stuff.id) ?? role.GetNpc(stuff.id);
				busy = state.herodata != null && state.herodata.isFormation != 0;
				if (state.herodata == null) {
					// A missing material gets a placeholder that carries only its id, so
					// ComposeStuffCard can still show which material is needed.
					state.herodata = new NpcObject();
					state.herodata.npcId = stuff.id;
					state.state = (int)ComposeStuffState.LACK;
				}
			} else {
				state.equitdata = role.GetItem(stuff.id);
				busy = state.equitdata != null && state.equitdata.equipheroid != 0;
				if (state.equitdata == null) {
					state.equitdata = new ItemObject();
					state.equitdata.itemid = stuff.id;
					state.state = (int)ComposeStuffState.LACK;
				}
			}
			// Example: one missing hero and one busy hero give IsContent false and State
			// STUFF_UPGRADE; the red dot needs every material found and none busy.
			if (state.state == (int)ComposeStuffState.LACK) {
				IsContent = false;
			} else if (busy) {
				state.state = (int)ComposeStuffState.FORMATION;
				State = (int)(type == 0 ? ComposeState.STUFF_UPGRADE : ComposeState.STUFF_EQUIPMENTING);
			}
			mStuffs.Add(state);
		}
		Fresh();
	}

	public void SelectItem()
	{
		mSelected = true;
		Fresh();
	}

	public void CancelItem()
	{
		mSelected = false;
		Fresh();
	}

	private void Fresh()
	{
		// Fresh skips until the view exists; Init calls it again after filling the view.
		if (eg == null) {
			return;
		}
		eg.FindChild("select").gameObject.SetActive(mSelected);
		eg.FindChild("red").gameObject.SetActive(IsContent && State == (int)ComposeState.ENOUGH);
	}
}
