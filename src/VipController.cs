/*
 * Singleton controller for the VIP window. It gives IController the anchor, pop style and prefab
 * path, and builds a UIVip only when none exists. It keeps shared state: a sort order, a queue of
 * ids, a VIP position and a try flag. DestroyUI resets the position and flag but not the order or
 * ids.
 */
using UnityEngine;
using System.Collections.Generic;

public class VipController : IController {
	private VipController()
	{
	}

	private static VipController _self = null;
	public static VipController getInstance()
	{
		if(_self == null){
			_self = new VipController();
		}
		return _self;
	}

	private UIVip mUI;
	private int mSortOrder;
	private List<int> mListid = new List<int>();
	private int mVipPos;
	private bool mTryBaby;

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
		return 0;
	}

	public override Vector3 GetOffset ()
	{
		return Vector3.zero;
	}

	public override string GetUIPath ()
	{
		return "force/ui/vipui/vipui";
	}

	public void InitUI()
	{
		if (GetUIInited == true) {
			return;
		}
		mUI = new UIVip();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
		mVipPos = 0;
		mTryBaby = false;
	}

	public void SetSortOeder(int order)
	{
		mSortOrder = order;
	}

	public int GetSortOeder()
	{
		return mSortOrder;
	}

	public List<int> GetListid()
	{
		return mListid;
	}

	public void Setliatid(int id)
	{
		mListid.Add(id);
	}

	public int Getid()
	{
		// Ids come out first in, first out: after adding 5 then 7, Getid returns 5 and leaves 7;
		// on an empty list it throws ArgumentOutOfRangeException.
		int id = mListid[0];
		mListid.RemoveAt(0);
		return id;
	}

	public void SetVipPos(int pos)
	{
		mVipPos = pos;
	}

	public int GetVipPos()
	{
		return mVipPos;
	}

	public void SetTryBaby(bool flag)
	{
		mTryBaby = flag;
	}

	public bool GetTryBaby()
	{
		return mTryBaby;
	}

	public void ShowVipEffect(AsynTexture texture, string name)
	{
		// Does nothing while no window is open.
		if (mUI != null)
		{
			mUI.ShowEffect(texture, name);
		}
	}
}
