/*
 * Builds a starter-pack purchase panel from charge entry 1001: its price goes into a label, and
 * its items string is parsed into rewards that fill either a two-slot or a three-slot layout.
 * OnInit runs Init, which caches child nodes and parses the gifts through ChooseLength before
 * wiring any handler, so mGifts and mArrs are ready before a click or a payment callback can
 * arrive. Both buy buttons start a payment for "NewPlayer_Charge". When the "Event_PayCallBack"
 * event reports a matching id, OnPayCallBack grants the gifts, queues staggered hints and closes
 * the panel. Destroy unregisters the button handlers and the pay event listener.
 */
using UnityEngine;
using Force;
using System.Collections.Generic;

public class UINovicePackage : UIBase
{
    private GameObject mCloseBtn;
    private Transform mContent1;
    private GameObject mBtn1;
    private Transform mContent2;
    private GameObject mBtn2;
    private UILabel mCharge;
    private ChargeData mChargeData;
    /// <summary>
    /// Scratch slot for the gift being drawn by SetDataTwo or SetDataThree; after drawing it holds
    /// the last slot's gift.
    /// </summary>
    private CarbonReward mData;
    /// <summary>
    /// Parsed rewards in the order they appear in the items string; a slot's index, its child names
    /// and the click handler's lookup all follow this order.
    /// </summary>
    private List<CarbonReward> mGifts;
    private string mStr;
    /// <summary>
    /// Raw ';'-separated entries of the items string. Confirm uses its length as the gift count,
    /// which matches mGifts because each entry adds exactly one reward.
    /// </summary>
    private string[] mArrs;

    public override void OnInit()
    {
        base.OnInit();
        Init();
    }

    private void Init()
    {
        mCloseBtn = transform.FindChild("content/CC/bg/btn/closebtn").gameObject;
        mContent1 = transform.FindChild("content/CC/content1");
        mBtn1 = mContent1.transform.FindChild("btn").gameObject;
        mContent2 = transform.FindChild("content/CC/content2");
        mBtn2 = mContent2.transform.FindChild("btn").gameObject;
        mCharge = transform.FindChild("content/CC/bg/bbg/Label").GetComponent<UILabel>();
        mChargeData = new ChargeData();
        mGifts = new List<CarbonReward>();
        mData = new CarbonReward();
        mChargeData = ConfigManager.Instance.ChargeConfigClass.GetChargeData(1001);
        string strCharge = TextItemManager.getInstance().GetText("packagecharge");
        // The "packagecharge" text is a format string whose first placeholder takes the charge's
        // sale value.
        mCharge.text = string.Format(strCharge, mChargeData.sale);
        LHelp.SetWhiteBlackBtn(GameConfig.GetWhite(), mBtn1.transform.FindChild("Sprite").GetComponent<UISprite>());
        LHelp.SetWhiteBlackBtn(GameConfig.GetWhite(), mBtn2.transform.FindChild("Sprite").GetComponent<UISprite>());
       
        // Gifts are parsed before listeners are added, since the click and pay handlers index into
        // mGifts.
        ChooseLength();
        RisEventListener();
    }

    /// <summary>
    /// Splits the items string on ';' into entries and each entry on ',' into type, id and count.
    /// For example "2,0,500;1,0,100" yields two rewards (type 2 with count 500, type 1 with count
    /// 100) and picks the two-slot layout. int.Parse throws on a non-numeric field and a short
    /// entry throws on the index, so every entry needs three numbers.
    /// </summary>
    private void ChooseLength()
    {
        mStr = mChargeData.items;
        mArrs = mStr.Split(';');
        foreach (string arr in mArrs)
        {
            CarbonReward reward = new CarbonReward();
            string[] arrs = arr.Split(',');
            reward.type = int.Parse(arrs[0]);
            reward.id = int.Parse(arrs[1]);
            reward.num = int.Parse(arrs[2]);
            mGifts.Add(reward);
        }
        // Exactly two entries use content1; any other count goes to content2, which reads the
        // first three gifts.
        if (mArrs.Length == 2)
        {
            SetDataTwo();
        }
        else
        {
            SetDataThree();
        }
    }

    /// <summary>
    /// Shows content1, hides content2, then fills children "0" and "1" from mGifts[0] and
    /// mGifts[1]. Each slot holds an icon, a frame sprite named after the slot index, a frame
    /// background, a star row, an effect node and a label.
    /// </summary>
    private void SetDataTwo()
    {
        mContent1.gameObject.SetActive(true);
        mContent2.gameObject.SetActive(false);
        for (int i = 0; i < 2; i++)
        {
            Transform trans = mContent1.transform.FindChild(i.ToString());
            AsynTexture asynTex = trans.transform.FindChild("icon").GetComponent<AsynTexture>();
            UISprite spr = trans.transform.FindChild(i.ToString()).GetComponent<UISprite>();
            UISprite sprKuang = trans.transform.FindChild("kuangbg").GetComponent<UISprite>();
            Transform stars = trans.transform.FindChild("star");
            GameObject effect = trans.transform.FindChild("effect").gameObject;
            UILabel lab = trans.transform.FindChild("num").GetComponent<UILabel>();
            mData = mGifts[i];
            // Type 2 draws the coin icon with quality-3 framing and the "gold" text plus the
            // amount; type 1 draws the gold icon with quality-6 framing and the "diamond" text.
            // Neither shows stars.
            if (mData.type == 2)
            {
                asynTex.SetData("force/icons/item/coin", Vector3.one);
                spr.spriteName = LHelp.GetFrameSpriteNameByQuality(3);
                sprKuang.spriteName = LHelp.GetFrameBackSpriteNameByQuality(3);
                stars.gameObject.SetActive(false);
                lab.color = LHelp.GetNameColorByQuality(3);
                lab.text = TextItemManager.getInstance().GetText("gold") + mData.num;
            }
            else if (mData.type == 1)
            {
                asynTex.SetData("force/icons/item/gold", Vector3.one);
                spr.spriteName = LHelp.GetFrameSpriteNameByQuality(6);
                sprKuang.spriteName = LHelp.GetFrameBackSpriteNameByQuality(6);
                stars.gameObject.SetActive(false);
                lab.color = LHelp.GetNameColorByQuality(6);
                lab.text = TextItemManager.getInstance().GetText("diamond") + mData.num;
            }
            else if (mData.type == 3)
            {
                // Type 3 takes icon, quality and name from the item config by id; only items whose
                // own type is 2 get a star row.
                ItemsData itemData = ConfigManager.Instance.ItemsConfigClass.GetItemData(mData.id);
                asynTex.SetData(itemData.icon, Vector3.one);
                spr.spriteName = LHelp.GetFrameSpriteNameByQuality(itemData.quality);
                sprKuang.spriteName = LHelp.GetFrameBackSpriteNameByQuality(itemData.quality);
                lab.color = LHelp.GetNameColorByQuality(itemData.quality);
                lab.text = itemData.name;
                if (itemData.type == 2)
                {
                    int starCount = itemData.quality;
                    // Lights the first quality stars of five and moves the row left 10 units for
                    // each unlit star. Quality 3 lights stars 0 to 2 and moves the row 20 units
                    // left. Stars are only switched on here, never off.
                    for (int j = 0; j < 5; j++)
                    {
                        if (starCount > j)
                        {
                            stars.FindChild(j.ToString()).gameObject.SetActive(true);
                        }
                    }
                    Vector3 v3 = stars.localPosition;
                    v3.x = v3.x - (5 - starCount) * 10;
                    stars.localPosition = v3;
                    stars.gameObject.SetActive(true);
                }
                else
                {
                    stars.gameObject.SetActive(false);
                }
            }
            else if (mData.type == 4)
            {
                // Type 4 takes its data from the hero config by id. Its star row is always shown
                // and uses the same count and shift rule.
                HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(mData.id);
                asynTex.SetData(heroData.icon,Vector3.one);
                spr.spriteName = LHelp.GetFrameSpriteNameByQuality(heroData.quality);
                sprKuang.spriteName = LHelp.GetFrameBackSpriteNameByQuality(heroData.quality);
                lab.color = LHelp.GetNameColorByQuality(heroData.quality);
                lab.text = heroData.name;
                int starCount =heroData.quality;

                for (int j = 0; j < 5; j++)
                {
                    if (starCount > j)
                    {
                        stars.FindChild(j.ToString()).gameObject.SetActive(true);
                    }
                }
                Vector3 v3 = stars.localPosition;
                v3.x = v3.x - (5 - starCount) * 10;
                stars.localPosition = v3;
                stars.gameObject.SetActive(true);

             }
            // The click target is the frame child named after the slot index, so ClickIconEvnt can
            // parse its name back into the gift index.
            UIEventListener.Get(trans.transform.FindChild(i.ToString()).gameObject).onClick = ClickIconEvnt;
        }

    }

    /// <summary>
    /// Three-slot counterpart of SetDataTwo: shows content2 and fills children "0" to "2" from the
    /// first three gifts, using the same per-type rules.
    /// </summary>
    private void SetDataThree()
    {
        mContent1.gameObject.SetActive(false);
        mContent2.gameObject.SetActive(true);
        for (int i = 0; i < 3; i++)
        {
            Transform trans = mContent2.transform.FindChild(i.ToString());
            AsynTexture asynTex = trans.transform.FindChild("icon").GetComponent<AsynTexture>();
            UISprite spr = trans.transform.FindChild(i.ToString()).GetComponent<UISprite>();
            UISprite sprKuang = trans.transform.FindChild("kuangbg").GetComponent<UISprite>();
            Transform stars = trans.transform.FindChild("star");
            GameObject effect = trans.transform.FindChild("effect").gameObject;
            UILabel lab = trans.transform.FindChild("num").GetComponent<UILabel>();
            mData = mGifts[i];
            if (mData.type == 2)
            {
                asynTex.SetData("force/icons/item/coin", Vector3.one);
                spr.spriteName = LHelp.GetFrameSpriteNameByQuality(3);
                sprKuang.spriteName = LHelp.GetFrameBackSpriteNameByQuality(3);
                stars.gameObject.SetActive(false);
                lab.color = LHelp.GetNameColorByQuality(3);
                lab.text = TextItemManager.getInstance().GetText("gold") + mData.num;
            }
            else if (mData.type == 1)
            {
                asynTex.SetData("force/icons/item/gold", Vector3.one);
                spr.spriteName = LHelp.GetFrameSpriteNameByQuality(6);
                sprKuang.spriteName = LHelp.GetFrameBackSpriteNameByQuality(6);
                stars.gameObject.SetActive(false);
                lab.color = LHelp.GetNameColorByQuality(6);
                lab.text = TextItemManager.getInstance().GetText("diamond") + mData.num;
            }
            else if (mData.type == 3)
            {
                ItemsData itemData = ConfigManager.Instance.ItemsConfigClass.GetItemData(mData.id);
                asynTex.SetData(itemData.icon, Vector3.one);
                spr.spriteName = LHelp.GetFrameSpriteNameByQuality(itemData.quality);
                sprKuang.spriteName = LHelp.GetFrameBackSpriteNameByQuality(itemData.quality);
                lab.color = LHelp.GetNameColorByQuality(itemData.quality);
                lab.text = itemData.name;
                if (itemData.type == 2)
                {
                    int starCount = itemData.quality;
                    for (int j = 0; j < 5; j++)
                    {
                        if (starCount > j)
                        {
                            stars.FindChild(j.ToString()).gameObject.SetActive(true);
                        }
                    }
                    Vector3 v3 = stars.localPosition;
                    v3.x = v3.x - (5 - starCount) * 10;
                    stars.localPosition = v3;
                    stars.gameObject.SetActive(true);
                }
                else
                {
                    stars.gameObject.SetActive(false);
                }
            }
            else if (mData.type == 4)
            {
                HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(mData.id);
                asynTex.SetData(heroData.icon, Vector3.one);
                spr.spriteName = LHelp.GetFrameSpriteNameByQuality(heroData.quality);
                sprKuang.spriteName = LHelp.GetFrameBackSpriteNameByQuality(heroData.quality);
                lab.color = LHelp.GetNameColorByQuality(heroData.quality);
                lab.text = heroData.name;
                int starCount = heroData.quality;

                for (int j = 0; j < 5; j++)
                {
                    if (starCount > j)
                    {
                        stars.FindChild(j.ToString()).gameObject.SetActive(true);
                    }
                }
                Vector3 v3 = stars.localPosition;
                v3.x = v3.x - (5 - starCount) * 10;
                stars.localPosition = v3;
                stars.gameObject.SetActive(true);

            }
            UIEventListener.Get(trans.transform.FindChild(i.ToString()).gameObject).onClick = ClickIconEvnt;
        }
    }

    /// <summary>
    /// Plays the AudioSource on content/CC after 0.2 seconds, but only when that component exists
    /// and IHelp.GetSound() returns 1.
    /// </summary>
    public void PlayBuySuccessedSound()
    {
        AudioSource source = transform.FindChild("content/CC").GetComponent<AudioSource>();

        if (source != null)
        {
            if (IHelp.GetSound() == 1)
                source.PlayDelayed(0.2f);
        }
    }

    /// <summary>
    /// Opens a detail view for a clicked slot, using the node name as the gift index. Types 2 and 1
    /// pass only the amount to the prop view, as detail types 2 and 3. Type 3 goes to the equipment
    /// view when its item type is 2, otherwise to the prop view. Heroes go to the hero view.
    /// </summary>
    void ClickIconEvnt(GameObject go)
    {
        int index = int.Parse(go.name);
        CarbonReward data = mGifts[index];
        if (data.type == 2)
        {
            PropDetailController.getInstance().SetType(2);
            PropDetailController.getInstance().SetData(data.num);
            PropDetailController.getInstance().InitUi();
        }
        else if (data.type == 1)
        {
            PropDetailController.getInstance().SetType(3);
            PropDetailController.getInstance().SetData(data.num);
            PropDetailController.getInstance().InitUi();
        }
        else if (data.type == 3)
        {
            ItemsData itemData = ConfigManager.Instance.ItemsConfigClass.GetItemData(data.id);
            if (itemData.type == 2)
            {
                EquitmentDetailController.getInstance().SetType(4);
                EquitmentDetailController.getInstance().SetData(itemData.id);
                EquitmentDetailController.getInstance().InitUi();
            }
            else
            {
                PropDetailController.getInstance().SetType(1);
                PropDetailController.getInstance().SetData(itemData.id);
                PropDetailController.getInstance().InitUi();
            }
           
        }
        else if (data.type == 4)
        {
            HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(data.id);
            HeroDetailController.getInstance().SetType(4);
            HeroDetailController.getInstance().SetData(heroData.id);
            HeroDetailController.getInstance().InitUi();

        }
    }

    /// <summary>
    /// Wires the close button and both buy buttons and subscribes to the global "Event_PayCallBack"
    /// event; RemoveListener undoes each of these.
    /// </summary>
    private void RisEventListener()
    {
        UIEventListener.Get(mCloseBtn.gameObject).onClick = CloseBtn;
        UIEventListener.Get(mBtn1).onClick = ShopBtnTwo;
        UIEventListener.Get(mBtn2).onClick = ShopBtnThree;
        IClientEventManager.ClientDispatcher.AddEventListener ("Event_PayCallBack", OnPayCallBack);
    }

    private void RemoveListener()
    {
        UIEventListener.Get(mCloseBtn).onClick = null;
        UIEventListener.Get(mBtn1).onClick = null;
        UIEventListener.Get(mBtn2).onClick = null;
        IClientEventManager.ClientDispatcher.RemoveEventListener ("Event_PayCallBack", OnPayCallBack);
    }
    /// <summary>
    /// The payload is cast to string, so a payload of any other type throws. The pack is granted
    /// only for ids that IAPPropID.IDContrains matches against "NewPlayer_Charge". SetAstrictshop
    /// is called on the main role with "1001" before the rewards are given.
    /// </summary>
    private void OnPayCallBack(object obj) 
    {
        string id = (string)obj;
        if (IAPPropID.IDContrains("NewPlayer_Charge", id)) 
        {
          ServiceManager.ServiceScene.GetMainRole().SetAstrictshop("1001");
            Confirm();
        }
    }
    void ShopBtnTwo(GameObject go)
    {
        // Both buttons start the same payment, and the sound goes through NovicePackageController;
        // rewards come only later, through OnPayCallBack.
        NovicePackageController.getInstance().PlayBuySuccessedSound();
		DXIGame.Pay("NewPlayer_Charge");
    }

    void ShopBtnThree(GameObject go)
    {
        NovicePackageController.getInstance().PlayBuySuccessedSound();
		DXIGame.Pay("NewPlayer_Charge");
    }

    /// <summary>
    /// Grants each gift by type: coins and gold by amount, items by id and count, heroes by id.
    /// Each grant queues a hint delayed 0.4 seconds more than the one before, so three gifts show
    /// at 0, 0.4 and 0.8 seconds; the panel then closes.
    /// </summary>
    void Confirm()
    {
        string rewardText = string.Empty;
        for (int i = 0; i < mArrs.Length; i++)
        {
            CarbonReward data = mGifts[i];
            if (data.type == 2)
            {
                ServiceManager.AddCoin(data.num);
                rewardText = string.Format(TextItemManager.getInstance().GetText("coin_formation"), data.num);
            }
            else if (data.type == 1)
            {
                ServiceManager.AddGold(data.num);
                rewardText = string.Format(TextItemManager.getInstance().GetText("gold_formation"), data.num);
            }
            else if (data.type == 3)
            {
                ServiceManager.AddItem(data.id, data.num);
                ItemsData itemData = ConfigManager.Instance.ItemsConfigClass.GetItemData(data.id);
                rewardText = itemData.name;
            }
            else if (data.type == 4)
            {
                ServiceManager.AddNPC(data.id);
                HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(data.id);
                rewardText = heroData.name;
            }
            string hint = TextItemManager.getInstance().GetText("lottery_hint_get_hint");
            hint = string.Format(hint, rewardText);
            MsgHintController.getInstance().DelayHint(hint, 0.4f * i);
        }
        // CloseBtn ignores its argument, so null is passed.
        CloseBtn(null);       
    }

    private void CloseBtn(GameObject go)
    {
        UIManager.CloseUI("force/ui/chargeui/novicepackage");
    }

    public override void Destroy()
    {
        // Listeners are removed before the base teardown.
        RemoveListener();
        base.Destroy();
    }
}
