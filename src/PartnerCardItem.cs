/*
 * Draggable card that shows one occupation from the occ config: its name, quality frame and icon.
 * Clicking it makes that occupation the main role's, writes it into the formation slot that
 * TeamFormationController last selected, and raises SetHeroPosition with the slot position and the
 * occupation id, in that order.
 */
using UnityEngine;
using System.Collections;

public class PartnerCardItem : UIDragItem {
	public int data;

	public static PartnerCardItem CreatItem(int _data, DragItemData parameter)
	{
		PartnerCardItem item = new PartnerCardItem();
		item.data = _data;
		item.CreatDragItem(parameter);
		return item;
	}

	public override void Init()
	{
		base.Init();
		OccData occ = ConfigManager.Instance.OccConfigClass.GetOccData(data);
		eg.FindChild("name").GetComponent<UILabel>().text = occ.name;
		eg.FindChild("kuang").GetComponent<UISprite>().spriteName = LHelp.GetFrameSpriteNameByQuality(occ.quality);
		eg.FindChild("pic").GetComponent<AsynTexture>().SetData(occ.icon, Vector3.one);
		UIEventListener.Get(root).onClick = OnClickCard;
	}

	private void OnClickCard(GameObject go)
	{
		FormationItem slot = TeamFormationController.getInstance().GetPreItem();
		ServiceManager.ServiceScene.GetMainRole().SetOcc(data);
		slot.SetData(data);
		ArrayList args = new ArrayList();
		args.Add(slot.Position);
		args.Add(data);
		TeamFormationController.getInstance().DispatchEvent("SetHeroPosition", args);
	}
}
