/*
 * Pause dialog with Continue and Close buttons. Continue restores time scale 1, clears the pause
 * flag and closes this UI. Close does the same, then reports the fight as lost, through a
 * one-second delayed call when ComposeController's ISshiyong flag is set. Opening it shows an
 * interstitial ad when the config value is 1.
 */
using System;
using UnityEngine;

public class UIPause : UIBase{

	private GameObject mClose;

	private GameObject mContinue;

	public override void OnInit()
	{
		base.OnInit();
		InitUI();
	}

	private void InitUI()
	{
		mClose = transform.FindChild("content/CC/btnclose").gameObject;
		mContinue = transform.FindChild("content/CC/btncontinue").gameObject;
		RigEventListener();
		if (GameConfig.GetShowAds() == 1) {
			DXIGame.ShowInterstitialAd();
		}
	}

	private void RigEventListener()
	{
		UIEventListener.Get(mClose).onClick  = OnClickClose;
		UIEventListener.Get(mContinue).onClick = OnClickContinue;
	}

	private void RemoveEventListener()
	{
		UIEventListener.Get(mClose).onClick = null;
		UIEventListener.Get(mContinue).onClick = null;
	}

	private void OnClickClose(GameObject go)
	{
		// Unpauses and closes the dialog before the loss is reported, in both branches.
		OnClickContinue(null);
		if(ComposeController.getInstance().ISshiyong){
			CSharpEnumerator.Instance.YieldReturn(1.0f, fightlost);
		}else{
			fightlost();
			DCLevels.fail(String.Empty, "退出战斗");
		}
	}

	private void fightlost(){
		FightManager.GetInstance().FightLose();
	}

	private void OnClickContinue(GameObject go)
	{
		Time.timeScale = 1f;
		IHelp.SetGamePause(false);
		UIManager.CloseUI("force/ui/fightherosui/pauseui");
	}

	public override void Destroy()
	{
		base.Destroy();
		// Click handlers are cleared here because they were bound in InitUI.
		RemoveEventListener();
		mClose = null;
		mContinue = null;
	}
}
