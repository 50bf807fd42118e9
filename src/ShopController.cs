/*
 * Singleton IController for the shopping popup. It holds an int flay, which starts at 1 and keeps
 * its value across openings, and forwards PlayBuySuccessedSound to the UI only while the UI
 * exists.
 */
using UnityEngine;

public class ShopController : IController {
	private ShopController()
	{
	}

	private static ShopController _self = null;
	public static ShopController getInstance()
	{
		if(_self == null){
			_self = new ShopController();
		}
		return _self;
	}

	private UIShopping mUI;
	private int flay = 1;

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
		return "force/ui/shopping/shopping";
	}

	public void InitUI()
	{
		if (GetUIInited == true) {
			return;
		}
		mUI = new UIShopping();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
	}

	public void Setflay(int _flay)
	{
		flay = _flay;
	}

	public int Getflay()
	{
		return flay;
	}

	public void PlayBuySuccessedSound()
	{
		// Does nothing when the shop UI is closed, so callers need no check of their own.
		if (mUI != null)
		{
			mUI.PlayBuySuccessedSound();
		}
	}
}
