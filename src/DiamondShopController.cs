/*
 * Singleton controller for the diamond shop popup: it builds UIDiamondshop once, supplies layout
 * settings to IController, and forwards the buy-success sound while the UI exists.
 */
using UnityEngine;

public class DiamondShopController : IController {
	private DiamondShopController()
	{
	}

	private static DiamondShopController _self = null;
	public static DiamondShopController getInstance()
	{
		if(_self == null){
			_self = new DiamondShopController();
		}
		return _self;
	}

	private UIDiamondshop mUI;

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
		return "force/ui/diamondshopui/diamondshopui";
	}

	public void InitUi()
	{
		// Repeat calls while the UI is built return early, so mUI keeps one instance.
		if (GetUIInited == true) {
			return;
		}
		mUI = new UIDiamondshop();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
	}

	public void PlayBuySuccessedSound()
	{
		// mUI is null before InitUi and after DestroyUI, and the sound is then skipped.
		if (mUI != null)
		{
			mUI.PlayBuySuccessedSound();
		}
	}
}
