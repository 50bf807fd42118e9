/*
 * Shows a reward popup built from the charge entry that UpGradeRewardController's current event
 * names. The event's gift type picks one of two layouts: type 1 shows content1 with a confirm
 * button, and type 2 shows content2 with a shop button and a price label. Both layouts parse the
 * entry's items string into mGifts and fill up to three slots. Rewards are granted by GetGift,
 * which runs from the confirm button, from the close button in type 1, or from a pay callback
 * matching "Update_Charge" after the shop button starts a payment. Listeners added at the end of
 * Init are removed in Destroy.
 */
using UnityEngine;
using Force;
using System;
using System.Collections.Generic;
public class UIUpGradeReward : UIBase {
	
	#region 界面信息

    private UILabel mLabel;

    /// <summary>
    /// Sale price read from the charge entry in SetShopInfo; it is only used to format the price
    /// label.
    /// </summary>
    private float mFCharge;//价格

    private UILabel mLNum;//左值
    private UILabel mRNum;//右值

    private GameObject mCloseBtn;
	private GameObject mShopBtn;
	private GameObject mConfirm;
	
	#endregion 
	
	#region 数据部分
    private UIPanel mUIPanel;

	/// <summary>
	/// Event config fetched once in Init. Its GetGiftType picks the layout and how closing behaves,
	/// and its GetGiftId keys the charge entry that SetShopInfo, SetConfirm and GetGift each read
	/// again.
	/// </summary>
	private UpGradeEventData mEventMode;
    private UpGradeData costdata;
    private ChargeData mChanrgeData;
    private GameObject mContent1;
    private GameObject mContent2;
	
	/// <summary>
	/// Rewards parsed from the charge entry's items string. SetShopInfo, SetConfirm and GetGift
	/// each rebuild it, and ClickIconEvnt indexes it through the clicked slot's object name.
	/// </summary>
	private List<CarbonReward> mGifts;

    private GameObject shou;
    private GameObject quan;
	#endregion
	
	#region 系统函数
	public override void OnInit()
	{
		base.OnInit();
        Init();
	}
	void Init()
	{
		// init data

        mUIPanel = transform.FindChild("content").parent.GetComponent<UIPanel>();
        mUIPanel.sortingOrder = 1000;

        mContent1 = transform.FindChild("content/CC/content1").gameObject;
        mContent2 = transform.FindChild("content/CC/content2").gameObject;

        mLabel = transform.FindChild("content/CC/bbg/Label").GetComponent<UILabel>();

        mLNum = mContent1.transform.FindChild("L/num").GetComponent<UILabel>();
        mRNum = mContent1.transform.FindChild("R/num").GetComponent<UILabel>();
        
		mCloseBtn = transform.FindChild("content/CC/closebtn").gameObject;
		mShopBtn = mContent2.transform.FindChild("btn2").gameObject;
        mConfirm = mContent1.transform.FindChild("btn").gameObject;

        //新手引导
        shou = transform.FindChild("content/CC/shou").gameObject;
        quan = transform.FindChild("content/CC/quan").gameObject;
        // The guide objects are set before the event data is read, so they follow
        // GameConfig.GetFinger in both layouts.
        SetShou();
        SetQuan();

		//获取当前事件配置
		mEventMode = UpGradeRewardController.getInstance().GetUpGradeEvent();

		// Only gift types 1 and 2 build a layout; any other value leaves both content objects as
		// the prefab has them and leaves mGifts null.
		ChangeType(mEventMode.GetGiftType);


		//根据当前事件配置获取 页面的配置

        LHelp.SetWhiteBlackBtn(GameConfig.GetWhite(), mShopBtn.transform.FindChild("Sprite").GetComponent<UISprite>());
		//init event 
		
		RisEventListener();
	}
    /// <summary>
    /// 按钮和购买界面的切换
    /// </summary>
    /// <param name="flag"></param>
    void ChangeType(int flag) {
        switch (flag)
        { 
            case 1://确定型
                SetConfirm();
                break;
            case 2://商店型
                SetShopInfo();
                break;
        }
    }
    void SetShou()
    {
        // Only "0" and "1" are handled; any other value leaves shou as the prefab has it.
        if (GameConfig.GetFinger() == "0")
        {//关闭新手
            shou.SetActive(false);
        }
        else if (GameConfig.GetFinger() == "1")
        { 
            shou.SetActive(true);
        }
    }
    void SetQuan()
    {
        // Unlike SetShou, every value other than "1" hides quan.
        if(quan!=null)
        {
            if (GameConfig.GetFinger() == "1")
            {//打开新手
                quan.SetActive(true);
            }
            else
            {
                quan.SetActive(false);
            }
        }
    }
    void SetShopInfo() {
        // The shop layout deactivates content1, which also hides the confirm button that lives
        // under it.
        mContent1.SetActive(false);
        mContent2.SetActive(true);
        mChanrgeData = ConfigManager.Instance.ChargeConfigClass.GetChargeData(mEventMode.GetGiftId);

        string content = TextItemManager.getInstance().GetText("packagecharge");
        mFCharge = mChanrgeData.sale;
        // packagecharge is a format string whose {0} receives the sale price.
        mLabel.text = string.Format(content, mFCharge.ToString());



        // The items string is a ';'-separated list of "type,id,num" triples. For example,
        // "2,0,500;3,1001,2" yields a type 2 reward of 500 and a type 3 reward with id 1001 and
        // count 2. A segment without three integer fields makes int.Parse or the index throw.
        mGifts = new List<CarbonReward>();
        string itemstr = mChanrgeData.items;
        string[] arr = itemstr.Split(';');
        for (int i = 0, len = arr.Length; i < len; ++i)
        {
            CarbonReward reward = new CarbonReward();
            string[] arrTemp = (arr[i]).Split(',');
            reward.type = int.Parse(arrTemp[0]);
            reward.id = int.Parse(arrTemp[1]);
            reward.num = int.Parse(arrTemp[2]);
            mGifts.Add(reward);
        }

        int count = mGifts.Count;

        // Looks up three slots named "0", "1" and "2". Rewards past the third get no slot, and
        // slots past the reward count are hidden.
        for (int i = 0; i < 3; i++)
        {
            Transform temp = mContent2.transform.FindChild(i.ToString());
            if (i < mGifts.Count)
            {//显示的层级
                AsynTexture icon = temp.transform.FindChild("icon").GetComponent<AsynTexture>();
                UISprite bg = temp.transform.FindChild("kuang").GetComponent<UISprite>();
                UISprite bgBG = temp.transform.FindChild("kuangbg").GetComponent<UISprite>();
                Transform bgLevel = temp.transform.FindChild("star");
				GameObject effect = temp.transform.FindChild("effect").gameObject;
                UILabel name = temp.transform.FindChild("num").GetComponent<UILabel>();

                CarbonReward re = mGifts[i];
                Vector3 positionTemp = temp.transform.localPosition;

                // Moves each shown slot by 80 per reward fewer than three. With count 2, x goes up
                // by 80; with count 1, by 160; with count 3 it stays put; with count 4 it goes
                // down by 80.
                positionTemp.x -= (count - 3) * 80;
                temp.transform.localPosition = positionTemp;

                // Type 2 uses the coin icon, a fixed quality-3 frame and the "gold" text followed
                // by the amount. The effect object is hidden only for this type.
                if (re.type == 2)
                {
                    icon.SetData("force/icons/item/coin", Vector3.one);
                    bg.spriteName = LHelp.GetFrameSpriteNameByQuality(3);
                    bgBG.spriteName = LHelp.GetFrameBackSpriteNameByQuality(3);
                    bgLevel.gameObject.SetActive(false);
                    name.color = LHelp.GetNameColorByQuality(3);
                    name.text = TextItemManager.getInstance().GetText("gold") + re.num;
					effect.SetActive(false);
                }
                else if (re.type == 1)
				{//钻石
                    icon.SetData("force/icons/item/gold", Vector3.one);
                    bg.spriteName = LHelp.GetFrameSpriteNameByQuality(6);
                    bgBG.spriteName = LHelp.GetFrameBackSpriteNameByQuality(6);
                    bgLevel.gameObject.SetActive(false);
                    name.color = LHelp.GetNameColorByQuality(6);
                    name.text = TextItemManager.getInstance().GetText("diamond") + re.num;
                }
                else if (re.type == 3)
                {//物品
                    // Items take their icon, frame and name from ItemsData; only item type 2 shows
                    // the star row.
                    ItemsData data = ConfigManager.Instance.ItemsConfigClass.GetItemData(re.id);
                    icon.SetData(data.icon, Vector3.one);
                    bg.spriteName = LHelp.GetFrameSpriteNameByQuality(data.quality);
                    bgBG.spriteName = LHelp.GetFrameBackSpriteNameByQuality(data.quality);
                    name.color = LHelp.GetNameColorByQuality(data.quality);
                    name.text = data.name;
                    if (data.type == 2)
                    {
                        // Turns on stars 0 to quality-1 and leaves the rest as they were. It then
                        // moves the row left by 10 for each of five stars not lit: quality 3
                        // shifts x by -20.
                        int sumN =  data.quality;
                        for (int j = 0; j < 5; j++)
                        {
                            if (sumN > j)
                                bgLevel.FindChild(j.ToString()).gameObject.SetActive(true);
                        }
                        Vector3 pos = bgLevel.localPosition;
                        pos.x -= (5 - sumN) * 10;
                        bgLevel.localPosition = pos;
                        bgLevel.gameObject.SetActive(true);
                    }
                    else
                    {
                        bgLevel.gameObject.SetActive(false);
                    }
                }
                else if (re.type == 4)
                {//英雄
                    // Heroes always show the star row, sized by the same quality rule as items.
                    HeroData data = ConfigManager.Instance.HeroConfigClass.GetHeroData(re.id);
                    icon.SetData(data.icon, Vector3.one);
                    bg.spriteName = LHelp.GetFrameSpriteNameByQuality(data.quality);
                    bgBG.spriteName = LHelp.GetFrameBackSpriteNameByQuality(data.quality);
                    name.color = LHelp.GetNameColorByQuality(data.quality);
                    name.text = data.name;
                    int sumN = data.quality;
                    for (int j = 0; j < 5; j++)
                    {
                        if (sumN > j)
                            bgLevel.FindChild(j.ToString()).gameObject.SetActive(true);
                    }
                    Vector3 pos = bgLevel.localPosition;
                    pos.x -= (5 - sumN) * 10;
                    bgLevel.localPosition = pos;
                    bgLevel.gameObject.SetActive(true);
                }


                // ClickIconEvnt parses the slot's name back into an index, so the slot names must
                // match mGifts positions.
                UIEventListener.Get(temp.gameObject).onClick = ClickIconEvnt;
            }
            else
            {
                temp.gameObject.SetActive(false);
            }

        }
        // The price label is shown only in the shop layout; SetConfirm hides it.
        mLabel.gameObject.SetActive(true);
    }
    /// <summary>
    /// 获取物品的icon点击事件
    /// </summary>
    /// <param name="go"></param>
    void ClickIconEvnt(GameObject go)
    {
        // Slots are named "0" to "2" and get a click handler only when i < mGifts.Count, so the
        // parsed index falls within mGifts.
        int index = int.Parse(go.name);
        CarbonReward re = mGifts[index];
        // Each reward type opens a detail controller with its own type code. Type 2 opens
        // PropDetail type 2 and type 1 opens PropDetail type 3, both given the amount. Type 3
        // opens EquitmentDetail type 4 for item type 2 and PropDetail type 1 otherwise, and type 4
        // opens HeroDetail type 4, all given the id.
        if (re.type == 2)
        {//金币
            PropDetailController.getInstance().SetType(2);
            PropDetailController.getInstance().SetData(re.num);
            PropDetailController.getInstance().InitUi();
        }
        else if (re.type == 1)
        {//钻石
            PropDetailController.getInstance().SetType(3);
            PropDetailController.getInstance().SetData(re.num);
            PropDetailController.getInstance().InitUi();
        }
        else if (re.type == 3)
        {//物品
            ItemsData data = ConfigManager.Instance.ItemsConfigClass.GetItemData(re.id);
            if (data.type == 2)
            {
                EquitmentDetailController.getInstance().SetType(4);
                EquitmentDetailController.getInstance().SetData(data.id);
                EquitmentDetailController.getInstance().InitUi();
            }
            else {
                PropDetailController.getInstance().SetType(1);
                PropDetailController.getInstance().SetData(data.id);
                PropDetailController.getInstance().InitUi();
            }
        }
        else if (re.type == 4)
        {//英雄
            HeroData data = ConfigManager.Instance.HeroConfigClass.GetHeroData(re.id);
            HeroDetailController.getInstance().SetType(4);
            HeroDetailController.getInstance().SetData(data.id);
            HeroDetailController.getInstance().InitUi();
        }

    }
    /// <summary>
    /// Parses and fills slots exactly as SetShopInfo does, but into content1 and with the price
    /// label hidden.
    /// </summary>
    void SetConfirm() {
        mContent1.SetActive(true);
        mContent2.SetActive(false);
        mChanrgeData = ConfigManager.Instance.ChargeConfigClass.GetChargeData(mEventMode.GetGiftId);

        mGifts = new List<CarbonReward>();
        string itemstr = mChanrgeData.items;
        string[] arr = itemstr.Split(';');
        for (int i = 0, len = arr.Length; i < len; ++i)
        {
            CarbonReward reward = new CarbonReward();
            string[] arrTemp = (arr[i]).Split(',');
            reward.type = int.Parse(arrTemp[0]);
            reward.id = int.Parse(arrTemp[1]);
            reward.num = int.Parse(arrTemp[2]);
            mGifts.Add(reward);
        }

		int count = mGifts.Count;

        for (int i = 0; i < 3; i++)
        {
            Transform temp = mContent1.transform.FindChild(i.ToString());
			if(i < mGifts.Count)
            {//显示的层级
                AsynTexture icon = temp.transform.FindChild("icon").GetComponent<AsynTexture>();
                UISprite bg = temp.transform.FindChild("kuang").GetComponent<UISprite>();
				UISprite bgBG = temp.transform.FindChild("kuangbg").GetComponent<UISprite>();
				Transform bgLevel = temp.transform.FindChild("star");
				GameObject effect = temp.transform.FindChild("effect").gameObject;
				UILabel name = temp.transform.FindChild("num").GetComponent<UILabel>();

                CarbonReward re = mGifts[i];
				Vector3 positionTemp = temp.transform.localPosition;
				
				positionTemp.x -= (count - 3) * 80;
				temp.transform.localPosition = positionTemp;

                if (re.type == 2)
                {
                    icon.SetData("force/icons/item/coin", Vector3.one);
                    bg.spriteName = LHelp.GetFrameSpriteNameByQuality(3);
					bgBG.spriteName = LHelp.GetFrameBackSpriteNameByQuality(3);
					bgLevel.gameObject.SetActive(false);
                    name.color = LHelp.GetNameColorByQuality(3);
                    name.text = TextItemManager.getInstance().GetText("gold") + re.num;
					effect.SetActive(false);
                }
                else if (re.type == 1)
				{//钻石
                    icon.SetData("force/icons/item/gold", Vector3.one);
                    bg.spriteName = LHelp.GetFrameSpriteNameByQuality(6);
					bgBG.spriteName = LHelp.GetFrameBackSpriteNameByQuality(6);
					bgLevel.gameObject.SetActive(false);
                    name.color = LHelp.GetNameColorByQuality(6);
                    name.text = TextItemManager.getInstance().GetText("diamond") + re.num;
                }
                else if (re.type == 3)
                {//物品
                    ItemsData data = ConfigManager.Instance.ItemsConfigClass.GetItemData(re.id);
                    icon.SetData(data.icon, Vector3.one);
                    bg.spriteName = LHelp.GetFrameSpriteNameByQuality(data.quality);
					bgBG.spriteName = LHelp.GetFrameBackSpriteNameByQuality(data.quality);
					name.color = LHelp.GetNameColorByQuality(data.quality);
                    name.text =data.name;
					if(data.type == 2)
						{//对于装备类型，显示星级
							int sumN =  data.quality;
							for (int j = 0; j<5; j++)
								{
									if (sumN > j)
									bgLevel.FindChild(j.ToString()).gameObject.SetActive(true);
								}
							Vector3 pos = bgLevel.localPosition;
							pos.x -= (5 - sumN) * 10;
							bgLevel.localPosition = pos;
							bgLevel.gameObject.SetActive(true);
						}
					else
						{
							bgLevel.gameObject.SetActive(false);
						}
                }
                else if (re.type == 4)
                {//英雄
                    HeroData data = ConfigManager.Instance.HeroConfigClass.GetHeroData(re.id);
                    icon.SetData(data.icon, Vector3.one);
                    bg.spriteName = LHelp.GetFrameSpriteNameByQuality(data.quality);
                    bgBG.spriteName = LHelp.GetFrameBackSpriteNameByQuality(data.quality);
                    name.color = LHelp.GetNameColorByQuality(data.quality);
                    name.text =data.name;
					int sumN = data.quality;
					for (int j = 0; j<5; j++)
					{
						if (sumN > j)
							bgLevel.FindChild(j.ToString()).gameObject.SetActive(true);
					}
					Vector3 pos = bgLevel.localPosition;
					pos.x -= (5 - sumN) * 10;
					bgLevel.localPosition = pos;
					bgLevel.gameObject.SetActive(true); 
                }


				UIEventListener.Get(temp.gameObject).onClick = ClickIconEvnt;
            }
			else
			{
				temp.gameObject.SetActive(false);
			}

        }
        mLabel.gameObject.SetActive(false);
    }
	void RisEventListener()
	{
		// Handlers are assigned rather than added, so calling this again replaces them instead of
		// stacking them.
		UIEventListener.Get(mCloseBtn.gameObject).onClick = CloseBtn;
		UIEventListener.Get(mShopBtn.gameObject).onClick = ShopBtn;
		UIEventListener.Get(mConfirm.gameObject).onClick = ConfirmBtn;
        // The pay callback goes through a global dispatcher; RemoveListener must remove the same
        // OnPayCallBack delegate.
        IClientEventManager.ClientDispatcher.AddEventListener("Event_PayCallBack", OnPayCallBack);
	}
	
	void RemoveListener()
	{
		UIEventListener.Get(mCloseBtn.gameObject).onClick = null;
		UIEventListener.Get(mShopBtn.gameObject).onClick = null;
		UIEventListener.Get(mConfirm.gameObject).onClick = null;
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_PayCallBack", OnPayCallBack);
	}
	void ShopBtn(GameObject go)
	{
        // Enables the sprite's UIPlaySound on click, then starts a payment under "Update_Charge".
        // Gifts are granted only later, in OnPayCallBack.
        mShopBtn.transform.FindChild("Sprite").GetComponent<UIPlaySound>().enabled = true;
        DXIGame.Pay("Update_Charge");
	}

    private void OnPayCallBack(System.Object obj)
    {
        // The event argument is cast to string; a non-string argument throws InvalidCastException.
        string payId = (string)obj;
        // Only a payment matching "Update_Charge" grants the gifts and closes the popup; other
        // payments are ignored here.
        if (IAPPropID.IDContrains("Update_Charge", payId))
        {
            GetGift();
            UpGradeRewardController.getInstance().CloseRewardUI();
        }
    }

    void ConfirmBtn(GameObject go)
    {
        mConfirm.transform.FindChild("Sprite").GetComponent<UIPlaySound>().enabled = true;
        // The popup is closed before GetGift runs, which works because GetGift reads only
        // mEventMode and config data, not UI objects.
        UpGradeRewardController.getInstance().CloseRewardUI();
        GetGift();
    }
    void GetGift()
    {
        // Reads the charge entry again and parses the items again, so the grant does not depend on
        // which layout filled mGifts.
        mChanrgeData = ConfigManager.Instance.ChargeConfigClass.GetChargeData(mEventMode.GetGiftId);

        mGifts = new List<CarbonReward>();
        string itemstr = mChanrgeData.items;
        string[] arr = itemstr.Split(';');
        for (int i = 0, len = arr.Length; i < len; ++i)
        {
            CarbonReward reward = new CarbonReward();
            string[] arrTemp = (arr[i]).Split(',');
            reward.type = int.Parse(arrTemp[0]);
            reward.id = int.Parse(arrTemp[1]);
            reward.num = int.Parse(arrTemp[2]);
            mGifts.Add(reward);
        }

        int count = mGifts.Count;


        // Every parsed reward is granted, including any past the three shown slots.
        for (int i = 0, len = count; i < len; i++)
        {
            CarbonReward re = mGifts[i];
            string content = string.Empty;


            if (re.type == 2)
            {                
                // Type 2 is credited through AddCoin and BonusCoin; type 1 through AddGold and
                // BonusDiamond.
                ServiceManager.AddCoin(re.num);
                CSharpRoot.Instance.BonusCoin(re.num);
                content = string.Format(TextItemManager.getInstance().GetText("coin_formation"), re.num);

            }
            else if (re.type == 1)
            {//钻石                
                ServiceManager.AddGold(re.num);
                CSharpRoot.Instance.BonusDiamond(re.num);
                content = string.Format(TextItemManager.getInstance().GetText("gold_formation"), re.num);
            }
            else if (re.type == 3)
            {//物品                
                ServiceManager.AddItem(re.id, re.num);
                ItemsData data = ConfigManager.Instance.ItemsConfigClass.GetItemData(re.id);
                content = data.name;
                
            }
            else if (re.type == 4)
            {//英雄                
                ServiceManager.AddNPC(re.id); 
                HeroData data = ConfigManager.Instance.HeroConfigClass.GetHeroData(re.id);
                content = data.name;
            }
            else if (re.type == 5)
            {//（暂时不考虑）任务
            }

            string turnStr = TextItemManager.getInstance().GetText("lottery_hint_get_hint");
            turnStr = string.Format(turnStr, content);


            // Hints are spaced 0.4 s apart, so the third reward's hint is delayed 0.8 s.
            MsgHintController.getInstance().DelayHint(turnStr, 0.4f * i);
        }
    }
	
	
	void CloseBtn(GameObject go)
	{
        // For a confirm-type event, closing also grants the rewards; ConfirmBtn ignores its
        // argument, so null is accepted. A shop-type event closes without granting anything.
        if (mEventMode.GetGiftType == 1)
        {//当点击了关闭按钮 通知服务端已接受奖励了
            ConfirmBtn(null);
        }
        else if (mEventMode.GetGiftType == 2) {
            UpGradeRewardController.getInstance().CloseRewardUI();
        }
	}
	#endregion
	
	public override void Destroy()
	{
		// Listeners are removed before base.Destroy, so the global pay callback does not outlive
		// this popup.
		RemoveListener();
		base.Destroy();		
	}
}
