/*
 * Shows a coin reward taken from charge entry 1014 and lets the player claim it; the claim rules
 * depend on GameConfig.GetmNum and on the countdown from OnlineAwardController.
 */
using System;
using UnityEngine;
public class UIOnlineAward : UIBase {
	GameObject mOk;
	GameObject mBuy;
	int mCoin;
	UILabel mLabelCoin;
	UILabel mLabelBuy1;
	GameObject mClose;
	int time = 0;
	int l =1;

	public override void OnInit() {
		base.OnInit();
		InitUI();

	}
	

	
	/// <summary>
	/// 初始化界面
	/// </summary>
	private void InitUI() {

		mOk=transform.FindChild("content/CC/btnok").gameObject;
	
		mLabelCoin=transform.FindChild("content/CC/Label 1").GetComponent<UILabel> ();
		
		mClose=transform.FindChild("content/CC/btnclose").gameObject;


		time = OnlineAwardController.getInstance ().GetTime ();
		if (GameConfig.GetmNum () == 0 && time > 0) {
			// In mode 0 with time still left, the sprite at the OK button's close/close node is
			// tinted black.
			mOk.transform.FindChild("close/close").GetComponent<UISprite>().color=new UnityEngine.Color(0f,0f,0f);
		}
		RigEventListener ();

		ChargeData data=ConfigManager.Instance.ChargeConfigClass.GetChargeData(1014);
		string []fields = data.items.Split (',');
		// The coin amount is the third comma-separated field, so an items string "2,0,5000" gives
		// 5000.
		mCoin = int.Parse (fields [2]);

		mLabelCoin.text = mCoin.ToString ();

	}

	/// <summary>
	/// 埋入事件
	/// </summary>
	private void RigEventListener() {
		UIEventListener.Get(mOk).onClick=OnClickOk;
		UIEventListener.Get (mClose).onClick = OnClickClose;
	}
	
	/// <summary>
	/// 移除事件
	/// </summary>
	private void RemoveEventListener() {
		UIEventListener.Get(mOk).onClick=null;

	}

	/// <summary>
	/// 点击事件
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickOk(GameObject go) {
		// Mode 1 grants at once without checking the countdown, and opens the NotDiamondshop view
		// with type 2 once the user guide is at step 9 or later. Mode 0 refuses with a hint while
		// time remains. Any other mode does nothing.
		if (GameConfig.GetmNum () == 1) {
			UIManager.CloseUI ("force/ui/chargeui/onlineawardui");
			OnlineAwardController.getInstance ().ResetTime ();
			ServiceManager.ServiceScene.GetMainRole().AddCoin(mCoin);
			if(UserGuideController.getInstance().GetStep()>=9){
				NotDiamondshopController.getInstance().SetType(2);
				NotDiamondshopController.getInstance().InitUI();
			}
		}
		else if (GameConfig.GetmNum () == 0) {
			if(OnlineAwardController.getInstance ().GetTime ()>0)
			{
				MsgHintController.getInstance ().Hint("时间未到，无法领取");
				return;
			}
			// Like mode 1, this closes the panel, resets the countdown and then adds the coins to
			// the main role.
			UIManager.CloseUI ("force/ui/chargeui/onlineawardui");
			OnlineAwardController.getInstance ().ResetTime ();
			ServiceManager.ServiceScene.GetMainRole().AddCoin(mCoin);
		}
	
	}

	/// <summary>
	/// 点击X关掉页面
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickClose(GameObject go) {
		UIManager.CloseUI("force/ui/chargeui/onlineawardui");
	}

	/// <summary>
	/// 点击购买
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnBuy(GameObject go) {
		DXIGame.Pay("Coin_500000");
		UIManager.CloseUI("force/ui/chargeui/onlineawardui");
			
		
	}
	private void OnPayCallBack(object obj) 
	{
		string id = (string)obj;
		if (IAPPropID.IDContrains("Coin_500000", id)) 
		{
			ConfirmAdd();
		}
	}
	
	/// <summary>
	/// Adds the coin amount from the third field of charge entry 1018 to the main role.
	/// </summary>
	void ConfirmAdd()
	{
		ChargeData data =ConfigManager.Instance.ChargeConfigClass.GetChargeData(1018);
		string[]fields = data.items.Split (',');
		int coin=int.Parse(fields[2]);
		ServiceManager.ServiceScene.GetMainRole().AddCoin(coin);
	}


	public override void Destroy() {
		base.Destroy();
		RemoveEventListener();
		mOk=null;
	}

}
