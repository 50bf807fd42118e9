/*
 * Drives the main city screen: at init it finds its widgets by path, fills in player name, VIP,
 * power, currency and the online timer, makes sure a main hero exists, reports role stats, reopens
 * any battle screen a finished fight asked for, and wires clicks and dispatcher events. Most
 * buttons open another controller's UI, while some first check chapter progress, guide step or
 * charge config and otherwise show a hint. A three-hero carousel in the scene turns 120 degrees
 * per step in GetHeroClick, with index holding the front hero and isChange blocking new clicks
 * until Resume runs. SetTarget must run before carousel clicks, and Destroy undoes listeners and
 * the online timer callback.
 */
using System;
using SDK.Lib;
using Force;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Screen class built on UIBase; OnInit does all setup through InitUI, and Destroy tears down what
/// InitUI registered.
/// </summary>
public class UIMainCity : UIBase {

    private float speed = 1f;
    private float mForward = 1;
    //背包
    private GameObject mBackPack;

    //商店
    private GameObject mShop;

    //调整
    private GameObject mAdjustments;
    //签到
    private GameObject mSignin;
    private GameObject mGoldShop;
    private GameObject mDiamondShop;
    private GameObject mVip;
    private GameObject mTasks;
    //在线奖励
    private GameObject mOnline;
    private UILabel mOnlineLabel;
    //战斗按钮
    private GameObject mBtnFight;
    //编队按钮
    private GameObject mFormation;
    //抽卡按钮
    private GameObject mLottery;
    //合成按钮
    private GameObject mCompose;
    //新手礼包
    private GameObject mNoviceBack;
    //宝石补给
    private GameObject mBaoshi;
    //成长有礼
    private GameObject mGrownup;
    //融合
    private GameObject mSuitGift;
    //月卡切换
    private GameObject mXJFchange;
    //关卡卡片
    private GameObject mGameLabel;
    //卡片上的锁
    private GameObject mLabLock;
    private GameObject mHeroHint;

    //兑换码
    private GameObject mExchange;
    //公告
    private GameObject mGonggao;

    //铜币
    private UILabel mCoinLabel;

    private UILabel mGoldLabel;

    //玩家名称
    private UILabel mUserNameLabel;
    private UISprite mVipSprite;

    //玩家战斗力
    private UILabel mUserFightLabel;

    //玩家头像
    private AsynTexture mUserIcon;

    private UISprite mUserIconBg;

    //获取按钮动态点击特效
    private ParticleSystem mClickPs;

    //红点
    private GameObject mFormationRed;
    private GameObject mLotterRed;



    public UIMainCity(){}

    /// <summary>
    /// Base setup runs first so that transform is available to the path lookups in InitUI.
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        InitUI();
    }

    /// <summary>
    /// Adds nothing to the base refresh; widgets here are kept current by dispatcher events and
    /// delegates instead.
    /// </summary>
    public override void UIFresh(object args)
    {
        base.UIFresh(args);
    }

    private void InitUI()
    {
        DXIGame.ShowAD();
        // Unity's FindChild returns null for a path that does not exist, so renaming a node in the
        // prefab makes the .gameObject or GetComponent call on that line throw.
        mBackPack = transform.FindChild("content/RB/content/items01/pic").gameObject;
        mShop = transform.FindChild("content/RB/content/items03/pic").gameObject;
        mAdjustments = transform.FindChild("content/RT/content/items02/setup").gameObject;
        mSignin = transform.FindChild("content/RC/content/items01/pic").gameObject;
        mBtnFight = transform.FindChild("content/CB/content/items02").gameObject;
        mGoldShop = transform.FindChild("content/CT/content/golditems/addsz").gameObject;
        mDiamondShop = transform.FindChild("content/CT/content/diamondsitems/addsz").gameObject;
        mVip = transform.FindChild("content/RB/content/items01_1/pic").gameObject;
        mExchange = transform.FindChild("content/LT/content/items04/pic").gameObject;
        mGonggao = transform.FindChild("content/LT/content/items05/pic").gameObject;
        mNoviceBack = transform.FindChild("content/LC/content/items03/pic").gameObject;
        mXJFchange = transform.FindChild("content/LC/content/items02/pic").gameObject;
        mBaoshi = transform.FindChild("content/RC/content/items05/pic").gameObject;
        mOnline = transform.FindChild("content/RC/content/items04/pic").gameObject;
        mOnlineLabel = transform.FindChild("content/RC/content/items04/Label").GetComponent<UILabel>();
        mFormation = transform.FindChild("content/RB/content/items02_1/pic").gameObject;
        mUserNameLabel = transform.FindChild("content/LT/content/hero/heroname/label").GetComponent<UILabel>();
        mVipSprite = transform.FindChild("content/LT/content/hero/heroname/vip").GetComponent<UISprite>();
        mUserFightLabel = transform.FindChild("content/LT/content/hero/herofighting/label").GetComponent<UILabel>();
        mUserIcon = transform.FindChild("content/LT/content/hero/rolepic").GetComponent<AsynTexture>();
        mUserIconBg = transform.FindChild("content/LT/content/hero/kuangpic").GetComponent<UISprite>();
        mCoinLabel = transform.FindChild("content/CT/content/golditems/txt").GetComponent<UILabel>();
        mGoldLabel = transform.FindChild("content/CT/content/diamondsitems/txt").GetComponent<UILabel>();
        mLottery = transform.FindChild("content/RB/content/items02/pic").gameObject;
        mCompose = transform.FindChild("content/RB/content/items03_1/pic").gameObject;
        mGrownup = transform.FindChild("content/LB/content/items06/pic").gameObject;
        mTasks = transform.FindChild("content/LC/content/items04/pic").gameObject;
        mSuitGift = transform.FindChild("content/RB/content/items08/pic").gameObject;
        mGameLabel = transform.FindChild("content/RB/content/items05/pic").gameObject;
        mLabLock = transform.FindChild("content/RB/content/items05/lock").gameObject;
        mHeroClickLeft = transform.FindChild("content/CC/content/2").gameObject;
        mHeroClickCenter = transform.FindChild("content/CC/content/0").gameObject;
        mHeroClickRight = transform.FindChild("content/CC/content/1").gameObject;
        mHeroHint = transform.FindChild("content/CC/content/hint").gameObject;
        mClickPs = transform.FindChild("content/CB/content/items02/Effect/dian ji/shandian").GetComponent<ParticleSystem>();
        //红点显示
        mFormationRed = transform.FindChild("content/RB/content/items02_1/red").gameObject;
        mLotterRed = transform.FindChild("content/RB/content/items02/red").gameObject;

        // The controller keeps these red-dot objects so it can reach them outside this screen.
        MainCityController.getInstance().SetRedGame(mLotterRed);
        MainCityController.getInstance().SetTeamformationRedGame(mFormationRed);


        mHeroHint.SetActive(false);

        // Initial currency values; later changes arrive through Event_MainPropertyChange and
        // GetMoney.
        int coin = ServiceManager.ServiceScene.GetMainRole().GetCoin();
        mCoinLabel.text = IHelp.GetNumFormat(coin);

        int gold = ServiceManager.ServiceScene.GetMainRole().GetGold();

        mGoldLabel.text = IHelp.GetNumFormat(gold);

        if (GameConfig.GetmNum() == 0) {
            if (CSharpRoot.Instance.GetNumType() == "0" && GameConfig.GetPayChannel() == 0 && GameConfig.GetmNum() == 0) {
                mNoviceBack.SetActive(false);
                mNoviceBack.GetComponentInParent<Transform>().gameObject.SetActive(false);
            }
        }




        // With no main hero, one is built from fixed values, added to the role and stored through
        // InsertNpcInfo, so npc is never null past this block.
        NpcObject npc = ServiceManager.ServiceScene.GetMainRole().GetMainHeroNpc();
        if (npc == null) {
            NpcObject obj = new NpcObject();
            obj.id = ServiceManager.ServiceScene.GetRandomNpcId();
            obj.isFight = 1;
            obj.isFormation = 1;
            obj.npcId = 3000015;
            obj.level = 1;
            obj.isBaby = 0;
            ServiceManager.ServiceScene.GetMainRole().AddNpcs(obj);
            ServiceManager.InsertNpcInfo(obj);
            npc = obj;
        }
        Debug.LogError(npc);
        // GetHeroData must find npc.npcId, since heroData.name is read further down.
        HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(npc.npcId);
        mUserNameLabel.text = ServiceManager.ServiceScene.GetMainRole().GetName();
        if (ServiceManager.ServiceScene.GetMainRole().GetVip() > 0) {
            mVipSprite.gameObject.SetActive (true);
						}
            // The sprite name is "vip" plus the level, so VIP 3 selects sprite "vip3".
            mVipSprite.spriteName = "vip" + ServiceManager.ServiceScene.GetMainRole().GetVip();
        //玩家战斗力
        mUserFightLabel.text = ServiceManager.ServiceScene.GetMainRole().GetUserPower()+string.Empty;
        string path = ServiceManager.ServiceScene.GetMainRole().GetIconPath();
        mUserIcon.SetData(path,Vector3.one);

        //发送角色进入游戏统计
        GameConfig.SetRoleId(npc.id);
        //通过主角看一眼npcname
        GameConfig.SetRoleName(heroData.name);
        GameConfig.SetRoleLevel(npc.level);
        GameConfig.SetRolePower(ServiceManager.ServiceScene.GetMainRole().GetUserPower());
        GameConfig.SetRoleVIP(ServiceManager.ServiceScene.GetMainRole().GetVip());
        DXIGame.RoleInfoEnterServer();
        // Listeners are wired only after every field they touch was looked up above.
        RisEventListener();

        // A flag set elsewhere asks for the compose screen on arrival; it is cleared so the next
        // visit does not reopen it.
        if (ComposeController.getInstance().IsToComposeui) {
            ComposeController.getInstance().InitUI();
            ComposeController.getInstance().IsToComposeui = false;
        }
        bool pve = FightManager.GetInstance().GetPve();
        // After a PvE fight the carbon screen reopens only while CheckLabelGuideOver is false and
        // the fight chapter is within the configured maximum; only then is the PvE flag cleared,
        // otherwise it stays set.
        if (pve) {
            if (!CheckLabelGuideOver() && FightManager.GetInstance().GetChapter() <= ConfigManager.Instance.MissionConfigClass.GetMaxChapter()) {

                CarbonController.getInstance().InitUI();
                Debug.Log(pve);
                FightManager.GetInstance().SetPve(false);
            }
        } else if (FightManager.GetInstance().GetPvl()) {
            Debug.Log(FightManager.GetInstance().GetPvl());
            CarbonLabelController.getInstance().InitUI();
            FightManager.GetInstance().SetPvL(false);
        }

        ShowOnlineAward();
        bool firstToMain = MainCityController.isfirstToMain;
        Debug.LogError("getstep:" + UserGuideController.getInstance().GetStep());
        // On the first arrival after the guide is past STEP_OVER, an event is sent and the notice
        // screen opens when enabled; isfirstToMain is cleared here only when notices are off.
        if (firstToMain && UserGuideController.getInstance().GetStep() >= UserGuideController.STEP_OVER) {
            CSharpRoot.Instance.SendEvent("event_002");
            if (GameConfig.GetNoticeOn() == 1) {
                NoticeController.getInstance().InitUI();
            } else {
                MainCityController.isfirstToMain = false;
            }
        }
        if (firstToMain && UserGuideController.getInstance().CheckOver() && GameConfig.GetChargeSuit() == 1) {
            List<int> giftSP = ConfigManager.Instance.ChargeShopConfigClass.GetAllGiftShopId();
            List<string> gifts = ServiceManager.ServiceScene.GetMainRole().GetAstrictshops();
            // Reads the last configured gift shop id, so the list must not be empty.
            if (!gifts.Contains(giftSP[giftSP.Count - 1].ToString())) {
            }
        }
        // The suit gift container is hidden only when all four charge options are 0.
        if (GameConfig.GetChargeNewUser() == 0 && GameConfig.GetChargeLucky() == 0 && GameConfig.GetChargeSuperSkill() == 0 && GameConfig.GetChargeSuit() == 0) {
            mSuitGift.transform.parent.gameObject.SetActive(false);
        }
        // Lock states and red dots are computed once here; the two delegates let
        // MainCityController recompute the dots later without going through this screen's events.
        CheckUnLockLabel(null);
        CheckComposeUnLockLabel(null);
        SetLotterRed();
        SetTeamfomation();
        MainCityController.getInstance().VoidDelegateLotterRed = (SetLotterRed);
        MainCityController.getInstance().VoidDelegateFormationRed = (SetTeamfomation);
        FreshPack();
    }

    /// <summary>
    /// //更新抽卡红点标志
    /// </summary>
    void SetLotterRed() {
        // Splitting on '-' and parsing the second part gives 10000 here and 30 below.
        string Five = "2-10000";  //10连抽 5
        //coin   gold
        string[] atr = Five.Split('-');
        int Five_gold = int.Parse(atr[1]);
        string single = "1-30";   //单抽 1
        string[] atrs = single.Split('-');
        int single_gold = int.Parse(atrs[1]);
        int coin = ServiceManager.ServiceScene.GetMainRole().GetCoin();
        int gold = ServiceManager.ServiceScene.GetMainRole().GetGold();
        // The dot shows when coin is at least 10000 or gold at least 30, e.g. coin 500 and gold 40
        // turns it on.
        if (coin >= Five_gold || gold >= single_gold) {
            mLotterRed.SetActive(true);
        } else {
            mLotterRed.SetActive(false);
        }
    }
    //更新编队红点标志
    void SetTeamfomation() {
        // The loop keeps the last NPC with isFormation == 1, not the first.
        List<NpcObject> npcs = ServiceManager.ServiceScene.GetMainRole().GetFormationNpc();
        NpcObject npc = null;
        foreach (NpcObject item in npcs) {
            if (item.isFormation == 1) {
                npc = item;
            }
        }
        // If no such NPC exists or no cost is configured for its level, the dot is left as it was.
        if (npc != null) {
            UpGradeData cost = ConfigManager.Instance.GameConfigClass.GetUpdateCost(1, npc.level);
            int coin = ServiceManager.ServiceScene.GetMainRole().GetCoin();
            int gold = ServiceManager.ServiceScene.GetMainRole().GetGold();
            if (cost != null) {
                // Both costs must be covered: cost 100 coin and 0 gold with 150 coin shows the
                // dot, 90 coin hides it.
                if (cost.coin <= coin && cost.gold <= gold) {
                    mFormationRed.SetActive(true);
                } else {
                    mFormationRed.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Shows the novice pack or the XJF container depending on CheckSuitLimt, but only when
    /// GetmNum() is not 0.
    /// </summary>
    void FreshPack() {
        if (GameConfig.GetmNum() == 0) {
            if (CSharpRoot.Instance.GetNumType() == "0" && GameConfig.GetPayChannel() == 0) {
            }
        } else {
            if (ServiceManager.ServiceScene.GetMainRole().CheckSuitLimt()) {
                mNoviceBack.transform.parent.gameObject.SetActive(true);
                mXJFchange.transform.parent.gameObject.SetActive(false);
            } else {
                mNoviceBack.transform.parent.gameObject.SetActive(false);
                mXJFchange.transform.parent.gameObject.SetActive(true);
            }
            // activeSelf here is the novice button itself, not its parent switched above; when
            // charge suit is off, the online container takes the novice container's place.
            if (GameConfig.GetChargeSuit() == 0 && mNoviceBack.activeSelf) {
                mNoviceBack.transform.parent.gameObject.SetActive(false);
                mOnline.transform.parent.localPosition = mNoviceBack.transform.parent.localPosition;
            }
        }


    }
    /// <summary>
    /// True when the chapter pair reaches (2,3) or any chapter above 2, e.g. (2,3) and (4,0) give
    /// true, (2,2) gives false; a finished guide forces false.
    /// </summary>
    private bool CheckLabelGuideOver() {
        bool flag = false;
        List<int> chapter = ServiceManager.ServiceScene.GetMainRole().GetMissionChapterSection(0);
        if (chapter[0] == 2 && chapter[1] >= 3) {
            flag = true;
        } else if (chapter[0] > 2) {
            flag = true;
        }
        if (UserGuideController.getInstance().CheckOver()) {
            flag = false;
        }
        return flag;

    }

    /// <summary>
    /// Unlocks the label entry from (2,4) or any chapter above 2, so (2,3) is still locked here
    /// though CheckLabelGuideOver already counts it; locked shows a black sprite and the lock icon.
    /// </summary>
    private void CheckUnLockLabel(object args) {
        List<int> chapter = ServiceManager.ServiceScene.GetMainRole().GetMissionChapterSection(0);
        bool flag = false;
        if (chapter[0] > 2) {
            flag = true;
        } else if (chapter[0] == 2 && chapter[1] > 3) {
            flag = true;
        }
        if (flag) {
            mGameLabel.GetComponent<UISprite>().color = Color.white;
            mLabLock.gameObject.SetActive(false);
        } else {
            mGameLabel.GetComponent<UISprite>().color = Color.black;
            mLabLock.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Compose unlocks from (1,4) or any chapter above 1, the same rule OnClickCompose checks on
    /// click.
    /// </summary>
    private void CheckComposeUnLockLabel(object args) {
        List<int> chapter = ServiceManager.ServiceScene.GetMainRole().GetMissionChapterSection(0);
        // chapter must hold at least two entries, since index 1 is read for every chapter value.
        Debug.LogError("level[1]= " + chapter[1]);
        bool flag = false;
        if (chapter[0] > 1) {
            flag = true;
        } else if (chapter[0] == 1 && chapter[1] > 3) {
            flag = true;
        }
        if (flag) {
            mCompose.GetComponent<UISprite>().color = Color.white;
            transform.FindChild("content/RB/content/items03_1/lock").gameObject.SetActive(false);
        } else {
            mCompose.GetComponent<UISprite>().color = Color.black;
            transform.FindChild("content/RB/content/items03_1/lock").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Runs on Event_ChangeName and rereads the role's name.
    /// </summary>
    private void ChangeName(object go)
    {
        mUserNameLabel.text = ServiceManager.ServiceScene.GetMainRole().GetName();
    }

    //礼包购买后，刷新礼包显示
    private void OnRefreshPack(object go) {
        FreshPack();
    }
    /// <summary>
    /// Shows the current time once and hands the controller a callback for later ticks; Destroy
    /// sets that callback back to null.
    /// </summary>
    private void ShowOnlineAward()
    {
        int online_time = OnlineAwardController.getInstance().GetTime();
        string str = IHelp.GetTimeFormal(online_time);
        mOnlineLabel.text = str;

        OnlineAwardController.getInstance().SetTimerCallBack(OnlineTimerCallBack);
    }

    /// <summary>
    /// Called by OnlineAwardController on each timer tick to redraw the remaining time.
    /// </summary>
    private void OnlineTimerCallBack()
    {
        int online_time = OnlineAwardController.getInstance().GetTime();
        string str = IHelp.GetTimeFormal(online_time);
        mOnlineLabel.text = str;
    }

    /// <summary>
    /// On Event_OccChange the icon is reloaded from the main hero's config, and the name label
    /// shows the hero's config name rather than the role name.
    /// </summary>
    private  void OnOccChange(object obj)
    {
        NpcObject npc = ServiceManager.ServiceScene.GetMainRole().GetMainHeroNpc();
        HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(npc.npcId);
        string icon = heroData.icon;
        mUserIcon.ClearData();
        mUserIcon.SetData(icon, Vector3.one);

        //玩家名称
        mUserNameLabel.text = heroData.name;
    }

    /// <summary>
    /// Runs on Event_PowerChange.
    /// </summary>
    private void OnPowerChange(object obj)
    {
        mUserFightLabel.text = ServiceManager.ServiceScene.GetMainRole().GetUserPower()+string.Empty;
    }

    /// <summary>
    /// Same VIP display rule as in InitUI, rerun on Event_VipChange.
    /// </summary>
    private void OnVipChange(object obj) {
        if (ServiceManager.ServiceScene.GetMainRole().GetVip() > 0) {

            mVipSprite.gameObject.SetActive (true);
		}
        mVipSprite.spriteName = "vip" + ServiceManager.ServiceScene.GetMainRole().GetVip();
    }

    /// <summary>
    /// Adds an NPC for every hero id from the hero config, one AddNPC call per id.
    /// </summary>
    private void GetVipPower(GameObject go)
    {
        List<int> HeroId = ConfigManager.Instance.HeroConfigClass.GetAllHeroId();
        for (int i = 0; i < HeroId.Count; i++)
        {
            ServiceManager.AddNPC(HeroId[i]);
        }
    }
    private void OnClickGonggao(GameObject go) {
        // The flag is cleared before InitUI so the notice screen opens in its plain mode.
        GonggaoController.getInstance().IsBuySuperKill = false;
        GonggaoController.getInstance().InitUI();

    }
    /// <summary>
    /// Every dispatcher subscription here has a matching removal in RemoveListener; a new event
    /// must be added to both or the dispatcher keeps calling a destroyed screen.
    /// </summary>
    private void RisEventListener()
    {
        IClientEventManager.ClientDispatcher.AddEventListener("Event_PowerChange", OnPowerChange);
        IClientEventManager.ClientDispatcher.AddEventListener("Event_OccChange", OnOccChange);
        IClientEventManager.ClientDispatcher.AddEventListener("Event_VipChange", OnVipChange);
        IClientEventManager.ClientDispatcher.AddEventListener("Event_MainPropertyChange", GetMoney);
        IClientEventManager.ClientDispatcher.AddEventListener("Event_MainCityRoleLoadOver", SetTarget);
        IClientEventManager.ClientDispatcher.AddEventListener("Event_ChangeName", ChangeName);
        IClientEventManager.ClientDispatcher.AddEventListener("Event_QuitGame", OnQuitGame);
        IClientEventManager.ClientDispatcher.AddEventListener("Event_UserUserBuyGift", OnRefreshPack);

        UIEventListener.Get(mBtnFight).onClick = OnClickFight;
        UIEventListener.Get(mBackPack).onClick = OnClickKanpsack;
        UIEventListener.Get(mShop).onClick = OnClickShop;
        UIEventListener.Get(mAdjustments).onClick = OnClickAdjustmetns;
        UIEventListener.Get(mSignin).onClick = OnClickSignin;
        UIEventListener.Get(mGoldShop).onClick = OnClickGoldShop;
        UIEventListener.Get(mDiamondShop).onClick = OnClickDiamondShop;
        UIEventListener.Get(mVip).onClick = OnClickVip;
        UIEventListener.Get(mTasks).onClick = OnClickTasks;
        UIEventListener.Get(mOnline).onClick = OnClickOnline;
        UIEventListener.Get(mFormation).onClick = OnClickFormation;
        UIEventListener.Get(mLottery).onClick = OnClickLottery;
        UIEventListener.Get(mCompose).onClick = OnClickCompose;
        UIEventListener.Get(mGrownup).onClick = OnClickGrownUp;
        UIEventListener.Get(mHeroClickLeft).onClick = ClickLeft;
        UIEventListener.Get(mHeroClickCenter).onClick = ClickCenter;
        UIEventListener.Get(mHeroClickRight).onClick = ClickRight;
        // The center hero node takes both a click and a press; the press pair drives swipe changes
        // in OnPressCenter.
        UIEventListener.Get(mHeroClickCenter).onPress = OnPressCenter;
        UIEventListener.Get(mHeroHint).onClick = OnClickHint;
        UIEventListener.Get (mNoviceBack).onClick = OnClickNovicePack;
        UIEventListener.Get (mXJFchange).onClick = OnClickXJFcharge;
        UIEventListener.Get (mBaoshi).onClick = OnClickBaoshiPack;
        UIEventListener.Get (mSuitGift).onClick = OnClickSuitGift;
        UIEventListener.Get (mGameLabel).onClick = OnClickFightLabel;
        UIEventListener.Get (mExchange).onClick = OnClickExchange;
        UIEventListener.Get (mGonggao).onClick = OnClickGonggao;
    }
    /// <summary>
    /// Called from Destroy before the fields are set to null, since it needs the button objects to
    /// clear their handlers.
    /// </summary>
    private void RemoveListener()
    {
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_PowerChange", OnPowerChange);
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_VipChange", OnVipChange);
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_OccChange", OnOccChange);
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_MainPropertyChange", GetMoney);
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_MainCityRoleLoadOver", SetTarget);
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_QuitGame", OnQuitGame);
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_ChangeName", ChangeName);
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_UserUserBuyGift", OnRefreshPack);

        UIEventListener.Get(mBtnFight).onClick = null;
        UIEventListener.Get(mBackPack.gameObject).onClick = null;
        UIEventListener.Get(mShop.gameObject).onClick = null;
        UIEventListener.Get(mAdjustments.gameObject).onClick = null;
        UIEventListener.Get(mSignin).onClick = null;
        UIEventListener.Get(mGoldShop).onClick = null;
        UIEventListener.Get(mDiamondShop).onClick = null;
        UIEventListener.Get(mVip).onClick = null;
        UIEventListener.Get(mTasks).onClick = null;
        UIEventListener.Get(mOnline).onClick = null;
        UIEventListener.Get(mFormation).onClick = null;
        UIEventListener.Get(mLottery).onClick = null;
        UIEventListener.Get(mCompose).onClick = null;
        UIEventListener.Get(mGrownup).onClick = null;
        UIEventListener.Get(mHeroClickLeft).onClick = null;
        UIEventListener.Get(mHeroClickCenter).onClick = null;
        UIEventListener.Get(mHeroClickRight).onClick = null;
        UIEventListener.Get(mHeroClickCenter).onDrag = null;
        UIEventListener.Get(mHeroClickCenter).onPress = null;
        UIEventListener.Get(mHeroHint).onClick = null;
        UIEventListener.Get (mNoviceBack).onClick = null;
        UIEventListener.Get (mXJFchange).onClick = null;
        UIEventListener.Get (mBaoshi).onClick = null;
        UIEventListener.Get (mSuitGift).onClick = null;
        UIEventListener.Get (mGameLabel).onClick = null;
        UIEventListener.Get (mExchange).onClick=null;
        UIEventListener.Get (mGonggao).onClick = null;
    }
    /// <summary>
    /// On Event_QuitGame, when GetChargeSuper() is 1 a package screen opens instead of the SDK
    /// exit.
    /// </summary>
    private void OnQuitGame(object obj)
    {        
        if (GameConfig.GetChargeSuper() == 1) { 
            EndNovicePackageController.getInstance().InitUI();
        } else {
            CSharpRoot.Instance.SdkExit();
        }
    }
    //刷新金币，钻石
    private  void GetMoney(object ary)
    {

        int coin = ServiceManager.ServiceScene.GetMainRole().GetCoin();
        mCoinLabel.text = IHelp.GetNumFormat(coin);

        int gold = ServiceManager.ServiceScene.GetMainRole().GetGold();
        mGoldLabel.text = IHelp.GetNumFormat(gold);
    }

/// <summary>
/// 游戏开始点击按钮事件
/// </summary>
    void OnClickFight(GameObject go)
    {
        // Clicks are ignored while the guide is at step 2.
        if (UserGuideController.getInstance().GetStep() == 2) {
            return;
        }
        mClickPs.Play();

        // The 0.2-second delay lets the click effect play before the fight screen opens.
        CSharpEnumerator.Instance.YieldReturn(0.2f, DelayOpenFight);


    }
    void DelayOpenFight() {
        // The screen may be gone by the time the delay ends, so nothing runs then.
        if (transform == null) {
            return;
        }
        CarbonController.getInstance().InitUI();
        if (GameConfig.GetmNum() == 1) {

            // Unity's int Range excludes the upper bound, so index is 0 to 3 and randomIndex 0 to
            // 99; 30 >= randomIndex holds for 31 of the 100 values, a 31% chance.
            int index = UnityEngine.Random.Range(0, 4);
            int randomIndex = UnityEngine.Random.Range(0, 100);
            if (30 >= randomIndex && UserGuideController.getInstance().GetStep() >= 10) {
                // Each index offers its own charge entry, 3001 to 3004, only if the role's astrict
                // shop list lacks that id; entries 3002 to 3004 also need GetPack() to differ from
                // "1".
                if (index == 0 && ServiceManager.ServiceScene.GetMainRole().GetAstrictshops().Contains("3001") == false) {
                    List<ChargeData> chargeData = new List<ChargeData>();
                    chargeData.Add(ConfigManager.Instance.ChargeConfigClass.GetChargeData(3001));
                    GiftPopupController.getInstance().SetShowGiftList(chargeData);
                    GiftPopupController.getInstance().InitUI();
                    chargeData = null;
                } else if (index == 1 && ServiceManager.ServiceScene.GetMainRole().GetAstrictshops().Contains("3002") == false) {
                    if (GameConfig.GetPack() != "1") {
                        List<ChargeData> chargeData = new List<ChargeData>();
                        chargeData.Add(ConfigManager.Instance.ChargeConfigClass.GetChargeData(3002));
                        GiftPopupController.getInstance().SetShowGiftList(chargeData);
                        GiftPopupController.getInstance().InitUI();
                        chargeData = null;
                    }
                } else if (index == 2 && ServiceManager.ServiceScene.GetMainRole().GetAstrictshops().Contains("3003") == false) {
                    if (GameConfig.GetPack() != "1") {
                        List<ChargeData> chargeData = new List<ChargeData>();
                        chargeData.Add(ConfigManager.Instance.ChargeConfigClass.GetChargeData(3003));
                        GiftPopupController.getInstance().SetShowGiftList(chargeData);
                        GiftPopupController.getInstance().InitUI();
                        chargeData = null;
                    }
                } else if (index == 3 && ServiceManager.ServiceScene.GetMainRole().GetAstrictshops().Contains("3004") == false) {
                    if (GameConfig.GetPack() != "1") {
                        List<ChargeData> chargeData = new List<ChargeData>();
                        chargeData.Add(ConfigManager.Instance.ChargeConfigClass.GetChargeData(3004));
                        GiftPopupController.getInstance().SetShowGiftList(chargeData);
                        GiftPopupController.getInstance().InitUI();
                        chargeData = null;
                    }
                }
            }



        }
        CSharpRoot.Instance.SendEvent("event_022");
    }

/// <summary>
/// 背包
/// </summary>
    void OnClickKanpsack(GameObject go)
{
        BackpackController.getInstance().InitUi();


}
/// <summary>
/// 商店
/// </summary>
void OnClickShop(GameObject go)
{
    // Setflay(1) comes before InitUI; the hint button opens the same shop with 2.
    ShopController.getInstance().Setflay(1);
    ShopController.getInstance().InitUI();
}
/// <summary>
/// 调整
/// </summary>
void OnClickAdjustmetns(GameObject go)
{
    AdjustmentsController.getInstance().InitUi();


}
/// <summary>
/// 签到
/// </summary>
void OnClickSignin(GameObject go)
{
    SigninController.getInstance().InitUI();

}
void OnClickGoldShop(GameObject go) {
    GoldShopController.getInstance ().InitUi ();
    CSharpRoot.Instance.SendEvent("event_019");
}
void OnClickDiamondShop(GameObject go) {
    DiamondShopController.getInstance ().InitUi ();
    CSharpRoot.Instance.SendEvent("event_020");
}
/// <summary>
/// vip
/// </summary>
void OnClickVip(GameObject go) {
    VipController.getInstance ().InitUI ();
	
}
void OnClickTasks(GameObject go) {
    TasksController.getInstance ().InitUi ();

}

private void OnClickOnline(GameObject go) {
        // With GetmNum() 1 the award screen opens only when the timer reads 0, otherwise from
        // guide step 10 a gift popup for charge 1010 appears; with GetmNum() 0 the award screen
        // always opens, and other values do nothing.
        if (GameConfig.GetmNum() == 1) {
            if (OnlineAwardController.getInstance().GetTime() == 0) {
                OnlineAwardController.getInstance().InitUI();
            } else {
                if (UserGuideController.getInstance().GetStep() >= 10) {
                    List<ChargeData> chargeData = new List<ChargeData>();
                    chargeData.Add(ConfigManager.Instance.ChargeConfigClass.GetChargeData(1010));
                    GiftPopupController.getInstance().SetShowGiftList(chargeData);
                    GiftPopupController.getInstance().InitUI();
                    chargeData = null;
                }
            }
        } else if (GameConfig.GetmNum() == 0) {
            OnlineAwardController.getInstance().InitUI();
        }
    }

	void OnClickFormation(GameObject go)
	{
	    // SetType(1) comes before InitUI, as with the other controllers that take a mode.
	    TeamFormationController.getInstance().SetType(1);
	    TeamFormationController.getInstance().InitUI();
	}
	void OnClickLottery(GameObject go)
	{
	    LotteryController.getInstance().InitUI();

	}
	void OnClickCompose(GameObject go)
	{
        // Same unlock rule as CheckComposeUnLockLabel: (1,4) opens compose, (1,3) shows the
        // compose_unlockhint text.
        List<int> chapter = ServiceManager.ServiceScene.GetMainRole().GetMissionChapterSection(0);
        bool flag = false;
        if (chapter[0] > 1) {
            flag = true;
        } else if (chapter[0] == 1 && chapter[1] > 3) {
            flag = true;
        }
        if (flag) {
            ComposeController.getInstance().InitUI();
        } else {
            string unlockText = TextItemManager.getInstance().GetText("compose_unlockhint");
            MsgHintController.getInstance().Hint(unlockText);
        }
        
	}
	void OnClickGrownUp(GameObject go) {
	    // Entry type 2 is set before InitUI.
	    HeroInfoController.getInstance().SetGetInType(2);
	    HeroInfoController.getInstance().InitUI();
    }

    private GameObject mHeroClickLeft;
    private GameObject mHeroClickCenter;
    private GameObject mHeroClickRight;
    /// <summary>
    /// Target euler angles for the carousel tween, built in GetHeroClick.
    /// </summary>
    Vector3 mTargetRotation;
    /// <summary>
    /// Carousel heroes by position 0 to 2, filled in SetTarget; the indexer throws for a missing
    /// key, so all three must be present.
    /// </summary>
    Dictionary<int, GameObject> mRoles;

    /// <summary>
    /// Position of the hero now in front, 0 to 2.
    /// </summary>
    int index;
    /// <summary>
    /// Set while a carousel change is running so further clicks and swipes are dropped until it is
    /// cleared.
    /// </summary>
    bool isChange;
    private void OnClickNovicePack(GameObject go) {
        // The suit gift screen opens only when CheckSuitLimt passes, otherwise the suitgift_limit
        // hint shows.
        if (ServiceManager.ServiceScene.GetMainRole().CheckSuitLimt()) {
            SuitgiftbagController.getInstance ().InitUI ();
        } else {
            string text = TextItemManager.getInstance().GetText("suitgift_limit");
            MsgHintController.getInstance().Hint(text);
        }

    }

    private void OnClickXJFcharge(GameObject go) {
        if (ServiceManager.ServiceScene.GetMainRole().CheckGiftShopOverCount("1029", 1)) {
            // The flag must be set before InitUI so the shared gift bag screen opens in its XJF
            // mode.
            SuitgiftbagController.getInstance().IsXJFchange = true;
            SuitgiftbagController.getInstance().InitUI();
        } else {
            string text = TextItemManager.getInstance().GetText("suitgift_limit");
            MsgHintController.getInstance().Hint(text);
        }

    }
    private void OnClickBaoshiPack(GameObject go) {
        // Opens the gift shop on tab 1010.
        GiftShoppingController.getInstance().SetGiftShopTab(1010);
        GiftShoppingController.getInstance().InitUI();
    }
    private void OnClickSuitGift(GameObject go) {
        List<int> giftSP = ConfigManager.Instance.ChargeShopConfigClass.GetAllGiftShopId();
        // Uses the first configured gift shop id, so the list must not be empty.
        GiftShoppingController.getInstance().SetGiftShopTab(giftSP[0]);
        GiftShoppingController.getInstance().InitUI();
    }

    private void OnClickExchange(GameObject go) {
        ExchangeController.getInstance ().InitUI ();
    }
    private void OnClickFightLabel(GameObject go) {
        // Same unlock rule as CheckUnLockLabel: (2,4) opens the label screen and sends event_021,
        // (2,3) shows the guidelab_unlockhint text.
        List<int> chapter = ServiceManager.ServiceScene.GetMainRole().GetMissionChapterSection(0);
        bool flag = false;
        if (chapter[0] > 2) {
            flag = true;
        } else if (chapter[0] == 2 && chapter[1] > 3) {
            flag = true;
        }
        if (flag) {
            CarbonLabelController.getInstance().InitUI();
            CSharpRoot.Instance.SendEvent("event_021");
        } else {
            string unlockText = TextItemManager.getInstance().GetText("guidelab_unlockhint");
            MsgHintController.getInstance().Hint(unlockText);
        }

    }

	/// <summary>
	/// Runs on Event_MainCityRoleLoadOver; until then mTarget and mRoles are unset, so carousel
	/// clicks need this first. It resets the front hero to 0 and the pivot rotation to identity.
	/// </summary>
	public void SetTarget(object go)
		{
        index = 0;
        mTarget = GameObjectTool.Find("Scene/center/center");
        mTarget.transform.localRotation = Quaternion.identity;
        mRoles = MainCityController.getInstance().GetHeros(); 
        mHeroHint.gameObject.SetActive(false);

    }

	private void ClickLeft(GameObject go)
	{
	    if (isChange)
	    {
	        return;
	    }
	    isChange = true;
	    // Steps to the previous position with wraparound: 0 goes to 2, 2 to 1, 1 to 0.
	    int tempIndex = index;
	    if (tempIndex == 0)
	    {
	        tempIndex = 2;
	    }
	    else
	    {
	        tempIndex--;
	    }
	    GetHeroClick(tempIndex);

	}
	private void ClickRight(GameObject go)
	{
	    if (isChange)
	    {
	        return;
	    }
	    isChange = true;
	    // Steps to the next position with wraparound: 2 goes to 0, 0 to 1, 1 to 2.
	    int tempIndex = index;
	    if (tempIndex == 2)
	    {
	        tempIndex = 0;
	    }
	    else
	    {
	        tempIndex++;
	    }
	    GetHeroClick(tempIndex);

	}

    /// <summary>
    /// Pointer positions at press and release, used to spot a horizontal swipe.
    /// </summary>
    Vector3 mDragStart;
    Vector3 mDragOver;
    private void ClickCenter(GameObject go)
    {
        if (isChange)
        {
            return;
        }
        // The lock is taken even when the front hero is clicked again; GetHeroClick releases it at
        // once in that case.
        isChange = true;
        GetHeroClick(index);
    }

    //增加拖拽切换功能
    private void OnPressCenter(GameObject go, bool flag)
    {
        if (flag)
        {
            mDragStart = Input.mousePosition;
        }
        else
        {
            mDragOver = Input.mousePosition;
            // The difference is start minus end, so a swipe from x 500 to x 350 gives 150 and
            // steps right, while a move under 100 pixels either way changes nothing.
            Vector3 cha = mDragStart - mDragOver;
            if (cha.x > 100)
            {
                ClickRight(null);
            }
            else if (cha.x < -100)
            {
                ClickLeft(null);
            }
        }
    }

    /// <summary>
    /// Opens formation when some hero is outside the formation, otherwise opens the shop with flag
    /// 2.
    /// </summary>
    private void OnClickHint(GameObject go)
    {
        int unUsedHeroCount = ServiceManager.ServiceScene.GetMainRole().GetUnFormationNpc()
            .Count;
        if (unUsedHeroCount > 0)
            {
                OnClickFormation(null);
            }
            else
            {
            ShopController.getInstance().Setflay(2);
            ShopController.getInstance().InitUI();
            }
    }
    void GetHeroClick(int pos)
	{
	    // Finds the formation NPC whose id, as text, matches the name of the hero object at that
	    // position; without a match no formation change is made but the carousel still turns.
	    int clickIndex = pos;
	    mHeroHint.SetActive(false);
        //编队列表
        List<NpcObject> formationNpc = ServiceManager.ServiceScene.GetMainRole().GetFormationNpc();
        NpcObject clickNpc = null;
        foreach (NpcObject item in formationNpc)
        {
            if (mRoles[clickIndex].name == item.id.ToString())
            {
                clickNpc = item;
            }
        }
        //将当前选择角色设为编队状态、其余原编队号角色切换到非编队状态
        foreach (NpcObject item in formationNpc)
        {
            // Each NPC with isFormation 1 is first switched off, then has isFormation set to the
            // clicked NPC's value and is switched back on with it; the clicked NPC is then set on
            // with 1.
            if (item.isFormation == 1 && clickNpc != null)
            {
                //原来的编队位置的非出战
                ServiceManager.ServiceScene.GetMainRole().SetHeroFormationOff(item);

                item.isFormation = clickNpc.isFormation;
                ServiceManager.ServiceScene.GetMainRole().SetHeroFormationOn(item, item.isFormation);
            }
        }
        if (clickNpc != null)
        {
            ServiceManager.ServiceScene.GetMainRole().SetHeroFormationOn(clickNpc, 1);
        }
        // Clicking the front hero turns nothing: a hero named with "left" shows the hint, any
        // other plays its pose if idle, and the lock is released here since no Resume is
        // scheduled.
        if (clickIndex == index)
        {
            if (mRoles[clickIndex].name.Contains("left"))
            {
                mHeroHint.SetActive(true);
            }
            else
            {
                TeamRolePose trp = mRoles[clickIndex].GetComponent<TeamRolePose>();
                if (!trp.GetPlayPosing())
                {
                    trp.PlayPose();
                }

            }
			isChange=false;
            return;
        }
        //index是当前选中角色序号，pos是欲设置角色序号
        if (index == 0)
        {
            if (clickIndex == 1)
            {
                mTargetRotation = mTarget.transform.localRotation.eulerAngles;
                mTargetRotation.y += 120;
            }
            else if (clickIndex == 2)
            {
                mTargetRotation = mTarget.transform.localRotation.eulerAngles;
                mTargetRotation.y -= 120;
            }
        }
        else if (index == 1)
        {
            if (clickIndex == 0)
            {
                mTargetRotation = mTarget.transform.localRotation.eulerAngles;
                mTargetRotation.y -= 120;
            }
            else if (clickIndex == 2)
            {
                mTargetRotation = mTarget.transform.localRotation.eulerAngles;
                mTargetRotation.y += 120;
            }
        }
        else if (index == 2)
        {
            if (clickIndex == 0)
            {
                mTargetRotation = mTarget.transform.localRotation.eulerAngles;
                mTargetRotation.y += 120;
            }
            else if (clickIndex == 1)
            {
                mTargetRotation = mTarget.transform.localRotation.eulerAngles;
                mTargetRotation.y -= 120;
            }
        }
        //增加点击播放音效
        mHeroClickCenter.GetComponent<UIPlaySound>().enabled = true;
        // The tween starts from the current pivot angles with 120 degrees added or removed, e.g. y
        // 0 to 120 over one second.
        iTween.RotateTo(mTarget, iTween.Hash("rotation", mTargetRotation, "time", 1.0f, "easetype", "linear"));
	    index = clickIndex;
	    // The controller is told the new front position.
	    MainCityController.getInstance().SetIndex(index);

        // Resume runs 1.2 seconds later, after the 1.0-second tween, and only then are clicks
        // accepted again.
        CSharpEnumerator.Instance.YieldReturn(1.2f, Resume);

	}
    void Resume() {
        //万一退出主城了
        if (transform == null || mRoles.Count == 0) {
            return;
        }
        // Releasing the lock here is what ends the change started by a click or swipe.
        isChange = false;
        mHeroClickCenter.GetComponent<UIPlaySound>().enabled = false;
        // Same follow-up as a repeat click: hint for a "left" hero, otherwise its pose if not
        // already playing.
        if (mRoles[index].name.Contains("left"))
        {
            mHeroHint.SetActive(true);
        }
        else
        {
            TeamRolePose trp = mRoles[index].GetComponent<TeamRolePose>();
            if (!trp.GetPlayPosing())
            {
                trp.PlayPose();
            }

        }
    }


    /// <summary>
    /// Created on the first ShowLevel call and registered with SceneScriptManager; Destroy
    /// unregisters it.
    /// </summary>
    private MainCityMono mMainCityMono;

    /// <summary>
    /// Scene pivot the carousel rotates, found in SetTarget.
    /// </summary>
    GameObject mTarget;
    /// <summary>
    /// 添加等级
    /// 找transform，UI中没有对应名字的会返回null
    /// </summary>
    public void ShowLevel(List<Transform> heros)
    { 
        // The helper is created and registered only once, however often ShowLevel is called.
        if (mMainCityMono == null)
        {
            mMainCityMono = new MainCityMono();
            mMainCityMono.ClassName = "MainCityMono";
            SceneScriptManager.Reg(mMainCityMono);
        }
        
        List<Transform> UITransforms = new List<Transform>();
        // Collects Level1 to Level3 in that order, which may include nulls, and passes them with
        // the hero transforms to the helper.
        for(int i=1;i<4;i++)
        {
            Transform trans = transform.FindChild("content/CC/content/Level"+i);
            UITransforms.Add(trans);
        }
        mMainCityMono.Init(UITransforms, heros);
    }

    public override void Destroy()
    {
        if (mMainCityMono != null)
        {
            // Unregistering before clearing the field stops the scene manager from keeping the
            // helper.
            SceneScriptManager.UnReg(mMainCityMono);
            mMainCityMono = null;
        }
        // Runs before the fields below are set to null, since it still needs them.
        RemoveListener();

        mBackPack = null;
        mShop = null;
        mAdjustments = null;
        mSignin = null;
        mGoldShop = null;
        mDiamondShop = null;
        mVip = null;
        mTasks = null;
        mBtnFight = null;
        mFormation = null;
        mLottery = null;
        mCompose = null;
        mCoinLabel = null;
        mGoldLabel = null;
        mUserNameLabel = null;
        mVipSprite = null;
        mUserFightLabel = null;
        mUserIcon = null;
        mSuitGift = null;

        // The timer controller would otherwise keep calling OnlineTimerCallBack on this destroyed
        // screen.
        OnlineAwardController.getInstance().SetTimerCallBack(null);
        base.Destroy();
    }
}
