/*
 * Singleton controller for the star-up popup. It gives IController the popup's anchor, pop style
 * and prefab path, and builds a UIUpStar only when none exists. It stores what SetUpStar passes in
 * (a type, an NPC, an item and a click callback) for others to read through the getters and the
 * public mOnClick.
 */
using UnityEngine;

public class UpStarController : IController {
	private UpStarController()
	{
	}

	private static UpStarController _self = null;
	public static UpStarController getInstance()
	{
		if(_self == null){
			_self = new UpStarController();
		}
		return _self;
	}

	private UIUpStar mUI;
	private int type;
	private NpcObject mNpcdata;
	private ItemObject mItemObject;
	public VoidDelegate mOnClick;

	public override int GetAnchor ()
	{
		return 4;
	}

	public override bool GetPop ()
	{
		return true;
	}

	public override int GetPopEffect ()
	{
		return 1;
	}

	public override Vector3 GetOffset ()
	{
		return Vector3.zero;
	}

	public override string GetUIPath ()
	{
		return "force/ui/growupui/upstar";
	}

	public void InitUI()
	{
		if (GetUIInited == true) {
			return;
		}
		mUI = new UIUpStar();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		// Closing the window keeps the stored type, NPC, item and callback until the next
		// SetUpStar.
		base.DestroyUI ();
		mUI = null;
	}

	public void SetUpStar(int _type, NpcObject npc, ItemObject item, VoidDelegate onClick)
	{
		type = _type;
		mNpcdata = npc;
		mItemObject = item;
		mOnClick = onClick;
	}

	public int GetType()
	{
		return type;
	}

	public NpcObject GetNpcdata()
	{
		return mNpcdata;
	}

	public ItemObject GetItemObject()
	{
		return mItemObject;
	}
}
