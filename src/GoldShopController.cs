/*
 * A singleton that opens the gold shop centered with no pop effect, and keeps the screen's UI
 * object while it is open.
 */
using UnityEngine;
using Force;
public class GoldShopController : IController {
	private GoldShopController()
	{
	}
	
	private static GoldShopController _self = null;
	public static GoldShopController getInstance()
	{
		if(_self == null){
			_self = new GoldShopController();
		}
		return _self;
	}

	private UIGoldshop mUI;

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
		return UIPopEffect.Nothing;
	}
	public override Vector3 GetOffset ()
	{
		return Vector3.zero;
	}
	
	public override string GetUIPath ()
	{
		return "force/ui/goldshopui/goldshopui";
	}
	
	public void InitUi()
	{
		if (GetUIInited == true) {
			return;
		}
		mUI = new UIGoldshop();
		base.InitUI (mUI);
	}
	public void PlayBuySuccessedSound()
    {
		// After DestroyUI clears mUI, a purchase sound request does nothing instead of reaching a
		// closed screen.
		if (mUI != null)
        {
			mUI.PlayBuySuccessedSound();
		}
    }
	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
	}
}
