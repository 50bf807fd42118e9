/*
 * Singleton controller for a pop-up package view that InitUI builds once and DestroyUI releases.
 * PlayBuySuccessedSound forwards to the view only while the view exists and does nothing
 * otherwise, so it can be called after the view closes.
 */
using UnityEngine;

public class NovicePackageController : IController {
	private NovicePackageController()
	{
	}

	private static NovicePackageController _self = null;
	public static NovicePackageController getInstance()
	{
		if(_self == null){
			_self = new NovicePackageController();
		}
		return _self;
	}

	private UINovicePackage mUI;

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
		return "force/ui/chargeui/novicepackage";
	}

	public void InitUI()
	{
		if (GetUIInited == true) {
			return;
		}
		mUI = new UINovicePackage();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
	}

	public void PlayBuySuccessedSound()
	{
		if (mUI != null)
		{
			mUI.PlayBuySuccessedSound();
		}
	}
}
