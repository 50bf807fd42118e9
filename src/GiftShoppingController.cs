/*
 * A singleton that opens the gift shop as a centered popup with pop effect 1. It carries the tab
 * to show and an event name for tab changes.
 */
using UnityEngine;
using Force;

public class GiftShoppingController : IController
{
	public const string GiftShopChangeTab = "GiftShopChangeTab";
	/// <summary>
	/// Public and kept across DestroyUI, so the last tab set stays in place until the next
	/// SetGiftShopTab call.
	/// </summary>
	public int GiftShopTab;
	
	private GiftShoppingController()
	{
	}
	
	private static GiftShoppingController _self = null;
	public static GiftShoppingController getInstance()
	{
		if(_self == null){
			_self = new GiftShoppingController();
		}
		return _self;
	}
	
	public override int GetAnchor ()
	{
		return UIGameInfo.ANCHOR_CENTER;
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
		return "force/ui/giftshopping/giftshopping";
	}
	
	public void InitUI()
	{
		if (GetUIInited == true) {
			return;
		}
		
		UIGiftShopping mUI = new UIGiftShopping();
		base.InitUI (mUI);
	}
	
	public void SetGiftShopTab(int tab)
	{
		GiftShopTab = tab;
	}
	
	public int GetGiftShopTab()
	{
		return GiftShopTab;
	}
	
	public override void DestroyUI ()
	{
		base.DestroyUI ();
	}
}
