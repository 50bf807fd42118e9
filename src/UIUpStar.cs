/*
 * Shows a paid one-step star upgrade preview for either a hero or a piece of equipment, chosen by
 * UpStarController's type (1 is hero, anything else is equipment). Init reads the current config
 * entry and its evolved entry, fills the left and right icons, frames, stars and power numbers,
 * and picks a cost entry whose key is kept in mPayCode. The upgrade button starts a payment with
 * that code. OnPayCallBack runs the controller's mOnClick for a matching payment and closes the
 * UI. Listeners are registered at the end of Init and removed in Destroy.
 */
using UnityEngine;
using System;

public class UIUpStar : UIBase {

	#region 界面信息

    private UILabel mTitle;//文字标题

    private AsynTexture mLIcon;
    private AsynTexture mRIcon;//显示

    private Transform mLStarTrans;
    private Transform mRStarTrans;//星级父对象

    private UILabel mLNum;
    private UILabel mRNum;
    private UILabel mCostLabel;

	#endregion
	
	#region 数据部分
    private GameObject mUpgrateBtn;
    private GameObject mCloseBtn;

    private NpcObject mHeroData;
    private ItemObject mEquipData;

    private bool isUpGrade;//是否一键升星 

    private int Type;//类型 1 为英雄 2 为装备
    /// <summary>
    /// Cost key chosen in SetHeroInfo or SetEquipment. It is used as the payment id in UpgradeBtn
    /// and to match payments in OnPayCallBack.
    /// </summary>
    private string mPayCode;//渠道配置集合
    /// <summary>
    /// 新手引导
    /// </summary>
    private GameObject shou;
    /// <summary>
    /// 新手红圈
    /// </summary>
    private GameObject quan;
    
	#endregion

    public UIUpStar() { 
        
    }
	
	#region 系统函数
	public override void OnInit()
	{
		base.OnInit();
        Init();
	}
	void Init()
	{
		// init data
        mTitle = transform.FindChild("content/CC/content/tbg/title").GetComponent<UILabel>();
        mLIcon = transform.FindChild("content/CC/content/L/icon").GetComponent<AsynTexture>();
        mLNum = transform.FindChild("content/CC/content/L/power/num").GetComponent<UILabel>();
        mRIcon = transform.FindChild("content/CC/content/R/icon").GetComponent<AsynTexture>();
        mRNum = transform.FindChild("content/CC/content/R/power/num").GetComponent<UILabel>();
        mCostLabel = transform.FindChild("content/CC/content/bbg/Sprite/num").GetComponent<UILabel>();
		mUpgrateBtn = transform.FindChild("content/CC/content/btn").gameObject;
		mCloseBtn = transform.FindChild("content/CC/content/closebtn").gameObject;
		mLStarTrans = transform.FindChild("content/CC/content/L/stars");
        mRStarTrans = transform.FindChild("content/CC/content/R/stars");

        //新手引导
        shou = transform.FindChild("content/CC/content/shou").gameObject;
        quan = transform.FindChild("content/CC/content/quan").gameObject;
        SetShou();
        SetQuan();
		//set data
        mHeroData = new NpcObject();
        mEquipData = new ItemObject();

        Type = UpStarController.getInstance().GetType();

        // Heroes and equipment use different power icons, pic and pic2, enabled on both sides.
        if (Type == 1)
        {//英雄详情

            transform.FindChild("content/CC/content/R/power/pic").gameObject.SetActive(true);
            transform.FindChild("content/CC/content/L/power/pic").gameObject.SetActive(true);

            mHeroData = UpStarController.getInstance().GetNpcdata();
            SetHeroInfo(mHeroData);
        }
        else
        {//装备详情
            transform.FindChild("content/CC/content/R/power/pic2").gameObject.SetActive(true);
            transform.FindChild("content/CC/content/L/power/pic2").gameObject.SetActive(true);

            mEquipData = UpStarController.getInstance().GetItemObject();
            SetEquipment(mEquipData);
        }
        
		//init event 
		RisEventListener();
	}
    void SetShou()
    {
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

	void SetHeroInfo(NpcObject data)
	{
        // Returns before any lookup or label change when UIRoot is null.
        if (UIRoot == null)
        {
            return;
        }

        HeroData temp1 = ConfigManager.Instance.HeroConfigClass.GetHeroData(data.npcId);
        // The right side shows the evolved hero, looked up by evolutionId.
        HeroData temp2 = ConfigManager.Instance.HeroConfigClass.GetHeroData(temp1.evolutionId);

        mLIcon.SetData(temp1.icon, Vector3.one);
        mRIcon.SetData(temp2.icon, Vector3.one);

        transform.FindChild("content/CC/content/L/kuang").GetComponent<UISprite>().spriteName = LHelp.GetFrameSpriteNameByQuality(temp1.quality);
        transform.FindChild("content/CC/content/R/kuang").GetComponent<UISprite>().spriteName = LHelp.GetFrameSpriteNameByQuality(temp2.quality);

        transform.FindChild("content/CC/content/L/kuangbg").GetComponent<UISprite>().spriteName = LHelp.GetFrameBackSpriteNameByQuality(temp1.quality);
        transform.FindChild("content/CC/content/R/kuangbg").GetComponent<UISprite>().spriteName = LHelp.GetFrameBackSpriteNameByQuality(temp2.quality);
        Debug.Log("level :" + temp1.quality + " level 2: " + temp2.quality);
        
        LHelp.SetStarPosition(temp1.quality, mLStarTrans, mLStarTrans.childCount, 15);
        LHelp.SetStarPosition(temp2.quality, mRStarTrans, mRStarTrans.childCount, 15);

        int HP = ServiceManager.ServiceScene.GetMainRole().GetHeroHp(data);
        int att = ServiceManager.ServiceScene.GetMainRole().GetHeroAttack(data);

        mLNum.text = string.Empty + LHelp.GetHeroPower(att,HP);

        // The prediction adds the difference in base values plus the difference in per-level
        // increments for each level above 1. For example, at level 5 with hp 100 to 150 and hp_inc
        // 10 to 15, HP2 = HP + 50 + 5 * 4 = HP + 70.
        int HP2 = HP + (temp2.hp - temp1.hp + (temp2.hp_inc - temp1.hp_inc) * (data.level - 1));
        int Att2 = att + (temp2.attack - temp1.attack + (temp2.attack_inc - temp1.attack_inc) * (data.level - 1));

        mRNum.text = string.Empty + LHelp.GetHeroPower(Att2, HP2);


        GiftCostData nCode = null;
        // Qualities 3 and 4 both use the "Upstar_Evo" cost entry, pay code and title.
        if (temp1.quality == 3)
        {//配置为3品质
            nCode = ConfigManager.Instance.CostConfigClass.GetData("Upstar_Evo");
            mPayCode = "Upstar_Evo";
            mTitle.text = "一键升星";
        }
        else if (temp1.quality == 4)
        {//配置为4品质紫(实际为4品质)
            nCode = ConfigManager.Instance.CostConfigClass.GetData("Upstar_Evo");
            mPayCode = "Upstar_Evo";
            mTitle.text = "一键升星";
        }
        float fCharge = nCode.sale;

        string content = TextItemManager.getInstance().GetText("packagecharge");
        // packagecharge formats the sale price into the cost label.
        content = string.Format(content, fCharge);



        mCostLabel.text = content;
	}

	void SetEquipment(ItemObject data)
    {
        if (UIRoot == null)
        {
            return;
        }

        EquitmentData temp1 = ConfigManager.Instance.ItemsConfigClass.GetEquitmentData(data.itemid);
        EquitmentData temp2 = ConfigManager.Instance.ItemsConfigClass.GetEquitmentData(temp1.evolutionId);

        mLIcon.SetData(temp1.icon, Vector3.one);
        mRIcon.SetData(temp2.icon, Vector3.one);
        GiftCostData nCode = null;
        // Quality 3 uses "Equip_Evo4" and quality 4 uses "Equip_Evo5", so for equipment the pay
        // code depends on the starting quality.
        if (temp1.quality == 3)
        {
            nCode = ConfigManager.Instance.CostConfigClass.GetData("Equip_Evo4");
            mPayCode = "Equip_Evo4";
            mTitle.text = "一键升星";
        }
        else if (temp1.quality == 4)
        {
            nCode = ConfigManager.Instance.CostConfigClass.GetData("Equip_Evo5");
            mPayCode = "Equip_Evo5";
            mTitle.text = "一键升星";
        }
        float fCharge = nCode.sale;
        Debug.Log("level :" + temp1.quality + " level 2: " + temp2.quality);

        LHelp.SetStarPosition(temp1.quality, mLStarTrans, mLStarTrans.childCount, 15);
        LHelp.SetStarPosition(temp2.quality, mRStarTrans, mRStarTrans.childCount, 15);

        string content = TextItemManager.getInstance().GetText("packagecharge");
        content = string.Format(content, fCharge);
        mCostLabel.text = content;

        transform.FindChild("content/CC/content/L/kuang").GetComponent<UISprite>().spriteName = LHelp.GetFrameSpriteNameByQuality(temp1.quality);
        transform.FindChild("content/CC/content/R/kuang").GetComponent<UISprite>().spriteName = LHelp.GetFrameSpriteNameByQuality(temp2.quality);

        transform.FindChild("content/CC/content/L/kuangbg").GetComponent<UISprite>().spriteName = LHelp.GetFrameBackSpriteNameByQuality(temp1.quality);
        transform.FindChild("content/CC/content/R/kuangbg").GetComponent<UISprite>().spriteName = LHelp.GetFrameBackSpriteNameByQuality(temp2.quality);
        // Subtype 1 shows attack with the nicon02 sprite; every other subtype shows HP with
        // nicon01.
        if (temp1.subtype == 1)
        {//攻击类型 1为盾牌 2为戒指 3为武器

            transform.FindChild("content/CC/content/R/power/pic2").GetComponent<UISprite>().spriteName = "nicon02";
            transform.FindChild("content/CC/content/L/power/pic2").GetComponent<UISprite>().spriteName = "nicon02";

            int Att1 = data.GetEquitAttack();
            // Uses the first base and increment property, scaled by addlevel without subtracting
            // one. For example, base 20 to 30, inc 2 to 3 and addlevel 4 give Att1 + 10 + 4 = Att1
            // + 14.
            int Att2 = data.GetEquitAttack() + (temp2.baseprops[0].PropValue - temp1.baseprops[0].PropValue + (temp2.inc_props[0].PropValue - temp1.inc_props[0].PropValue) * (data.addlevel));

            mLNum.text = string.Empty + Att1;
            mRNum.text = string.Empty + Att2;
        }
        else{

            transform.FindChild("content/CC/content/R/power/pic2").GetComponent<UISprite>().spriteName = "nicon01";
            transform.FindChild("content/CC/content/L/power/pic2").GetComponent<UISprite>().spriteName = "nicon01";

            int HP1 = data.GetEquitHp();
            int HP2 = data.GetEquitHp() + (temp2.baseprops[0].PropValue - temp1.baseprops[0].PropValue + (temp2.inc_props[0].PropValue - temp1.inc_props[0].PropValue) * (data.addlevel));

            mLNum.text = string.Empty + HP1;
            mRNum.text = string.Empty + HP2;
        }
	}


	void RisEventListener()
	{
        // RemoveListener must remove this same OnPayCallBack delegate from the global dispatcher.
        IClientEventManager.ClientDispatcher.AddEventListener("Event_PayCallBack", OnPayCallBack);

		UIEventListener.Get(mUpgrateBtn.gameObject).onClick = UpgradeBtn;
		UIEventListener.Get(mCloseBtn.gameObject).onClick = CloseBtn;
	}
	
	void RemoveListener()
	{
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_PayCallBack", OnPayCallBack);
		UIEventListener.Get(mUpgrateBtn.gameObject).onClick = null;
		UIEventListener.Get(mCloseBtn.gameObject).onClick = null;
	}

    private void OnPayCallBack(System.Object obj)
    {
        string payId = (string)obj;
        // mOnClick runs only when a pay code was chosen and the payment matches it.
        if (!string.IsNullOrEmpty(mPayCode) && IAPPropID.IDContrains(mPayCode, payId))
        {
            UpStarController.getInstance().mOnClick.Invoke();
        }
        // Closing is decided separately from mPayCode. A hero closes on "Upstar_Evo", and
        // equipment closes on either "Equip_Evo4" or "Equip_Evo5".
        if (Type == 1 && IAPPropID.IDContrains("Upstar_Evo", payId)
            || Type != 1 && IAPPropID.IDContrains("Equip_Evo4", payId)
             || Type == 1 && IAPPropID.IDContrains("Upstar_Evo", payId)
            || Type != 1 && IAPPropID.IDContrains("Equip_Evo5", payId))
         {
            UIManager.CloseUI("force/ui/growupui/upstar");
        }
    }
	void UpgradeBtn(GameObject go)
	{
        // Only starts the payment. The upgrade itself happens through mOnClick once OnPayCallBack
        // sees a matching pay id.
        DXIGame.Pay(mPayCode);
	}

	
	void CloseBtn(GameObject go)
	{
		UIManager.CloseUI("force/ui/growupui/upstar");
	}

	#endregion

	public override void Destroy()
	{
        // Listeners are removed before the widget references are cleared and base.Destroy runs.
        RemoveListener();
        mLIcon = null;
        mLNum = null;

        mRIcon = null;
        mRNum = null;
		base.Destroy();		
	}
}
