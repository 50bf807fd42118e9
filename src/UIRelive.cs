/*
 * Revive offer shown when a fight is lost. It reads charge entry 1013 for its price and reward
 * list, shows them, and starts a purchase when OK is clicked. A pay callback for Relive_Charge
 * unpauses, revives through FightManager, grants the listed coins and item, and closes the dialog.
 * A "-1" callback or the close button closes it and counts the fight as lost.
 */
using System;
using UnityEngine;

public class UIRelive : UIBase {

	private GameObject mClose;

	private GameObject mRelive;

	private string mItems;
	
	private float mSale;

	private UILabel mLabelMoney;

	private UILabel mLabelItem;

	private UILabel mLabelCoin;

	private GameObject shou;

	private GameObject quan;

	public override void OnInit()
	{
		base.OnInit();
		InitUI();
	}
	
	private void InitUI()
	{
		mClose = transform.FindChild("content/CC/btnclose").gameObject;
		mRelive = transform.FindChild("content/CC/btnok").gameObject;
		mLabelMoney = transform.FindChild("content/CC/LabelMoney").GetComponent<UILabel>();
		mLabelCoin = transform.FindChild("content/CC/Label 1").GetComponent<UILabel>();
		mLabelItem = transform.FindChild("content/CC/Label").GetComponent<UILabel>();
		shou= transform.FindChild("content/CC/shou").gameObject;
		quan = transform.FindChild("content/CC/quan").gameObject;
		SetShou();
		SetQuan();
		RigEventListener();
		ChargeData charge = ConfigManager.Instance.ChargeConfigClass.GetChargeData(1013);

		mItems = charge.items;
		mSale = charge.sale;
		string text = TextItemManager.getInstance().GetText("relive_charge");
		LHelp.SetWhiteBlackBtn(GameConfig.GetWhite(), mRelive.transform.FindChild("close/close 1").GetComponent<UISprite>());
		mLabelMoney.text = string.Format(text, mSale.ToString());

		// Items are ';'-separated entries of ','-separated fields; the third field of the first
		// entry is the coin amount, and the third field of the second entry is the item count.
		string[] items = mItems.Split(';');
		string[] coins = items[0].Split(',');
		string[] prop = items[1].Split(',');
		mLabelCoin.text = coins[2];
		mLabelItem.text = prop[2];
	}

	private void RigEventListener()
	{
		UIEventListener.Get(mClose).onClick  = OnClickClose;
		UIEventListener.Get(mRelive).onClick = OnClickRelive;
		
		// The pay result arrives through the client event dispatcher, so Destroy must remove this
		// listener or a closed dialog would still handle payments.
		IClientEventManager.ClientDispatcher.AddEventListener("Event_PayCallBack", OnPayCallBack);
	}
	
	private void RemoveEventListener()
	{
		UIEventListener.Get(mClose).onClick = null;
		UIEventListener.Get(mRelive).onClick = null;
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_PayCallBack", OnPayCallBack);
	}

	private void SetShou()
	{
		// Hint shown for "1", hidden for "0"; any other value leaves it as it is, whereas SetQuan
		// hides its ring for anything but "1".
		if (GameConfig.GetFinger() == "0") {
			shou.SetActive (false);
		} else if (GameConfig.GetFinger() == "1") {
			shou.SetActive (true);
		}
	}
	private void SetQuan()
	{
		if(quan != null)
		{
			if(GameConfig.GetFinger() == "1")
			{
				quan.SetActive(true);
			}
			else
			{
				quan.SetActive(false);
			}
		}
	}

	private void OnPayCallBack(object obj)
	{
		string prop_str = (string)obj;
		//充值成功
		if(IAPPropID.IDContrains("Relive_Charge", prop_str))
		{
			Time.timeScale = 1f;
			IHelp.SetGamePause(false);
			FightManager.GetInstance().Relive();
			
			// Reparses the stored items string: e.g. "x,y,500;x,12,3" adds 500 coins and 3 of item
			// 12; int.Parse throws on a non-numeric field.
			string[] items = mItems.Split(';');
			string[] coins = items[0].Split(',');
			string[] prop = items[1].Split(',');
			mLabelCoin.text = coins[2];
			mLabelItem.text = prop[2];
			ServiceManager.ServiceScene.GetMainRole().AddCoin(int.Parse(coins[2]));
			ServiceManager.AddItem(int.Parse(prop[1]), int.Parse(prop[2]));
			UIManager.CloseUI("force/ui/fightherosui/reliveui");

			
		}
		else if(prop_str == "-1")
		{
			// "-1" is handled like pressing Close; any other non-matching result is ignored and
			// the dialog stays open.
			OnClickClose(null);
		}
	}

	private void OnClickClose(GameObject go)
	{
		UIManager.CloseUI("force/ui/fightherosui/reliveui");
		FightManager.GetInstance().FightLose();
	}

	private void OnClickRelive(GameObject go)
	{
		DXIGame.Pay("Relive_Charge");
	}

	public override void Destroy()
	{
		base.Destroy();
		// Removes both the click handlers and the pay listener registered in RigEventListener.
		RemoveEventListener();
		mClose = null;
		mRelive = null;
	}
}
