/*
 * Builds the post-battle settlement screen from the fight result held by SettleFightController. It
 * shows either the win panel (time, coins, stars, VIP award) or the lose panel, then lays out one
 * upgrade card per hero in the main role's formation. Each card's upgrade button checks the level
 * cap and the coin and gold balance, and opens a shop when either runs short; otherwise it raises
 * the hero one level, deducts the cost, redraws every card and checks level gifts. The formation
 * list fetched in InitUi is shared by all handlers. The index of the last clicked card is stored
 * in SettleFightController so that the "Event_PayCallBack" handler can raise that hero to level
 * 60. Listeners are registered at the end of InitUi and removed in Destroy.
 */
using UnityEngine;
using SDK.Lib;
using System;
using System.Collections.Generic;

/// <summary>
/// Settlement screen on top of UITop. Every widget reference is resolved once in InitUi, and the
/// three hero cards are kept as parallel field groups numbered 1 to 3.
/// </summary>
public class UISettle : UITop
{
    //============================================================

    SettleFightData data;

    /// <summary>
    /// Win panel widgets: the time and coin labels, plus the star, particle and sound objects for
    /// stars one to three.
    /// </summary>
    private GameObject mWinPanel;
    private UILabel mTimeLabel;
    private UILabel mCoinLabel;
    private GameObject mStar1;
    private GameObject mStar2;
    private GameObject mStar3;
    private GameObject mStar1lizi;
    private GameObject mStar2lizi;
    private GameObject mStar3lizi;
    private GameObject mSound1;
    private GameObject mSound2;
    private GameObject mSound3;

    /// <summary>
    /// Child of the win panel; it is hidden during init and kept hidden in both VIP branches of
    /// ShowWinData.
    /// </summary>
    private GameObject mNotVip;

    private GameObject mLosePanel;

    /// <summary>
    /// Card 1 widgets: level1 shows the current level, level2 the next level, and labelcoin and
    /// labelgold show the coin and gold cost of the next upgrade.
    /// </summary>
    private GameObject mUpdate1;
    private AsynTexture mHeroIcon;
    private UISprite mKuang1;
    private UILabel mLevelLabel11;
    private UILabel mLevelLabel12;
    private UILabel mCoinLabel11;
    private UILabel mGoldLabel12;
    private GameObject mBtnUpdate1;

    /// <summary>
    /// Card 2 widgets, laid out like card 1 and filled from formation index 1.
    /// </summary>
    private GameObject mUpdate2;
    private AsynTexture mHeroIcon2;
    private UISprite mKuang2;
    private UILabel mLevelLabel21;
    private UILabel mLevelLabel22;
    private UILabel mCoinLabel21;
    private UILabel mGoldLabel22;
    private GameObject mBtnUpdate2;

    /// <summary>
    /// Card 3 widgets, filled from formation index 2 and from any later index, because the loop's
    /// last branch handles every index above 1.
    /// </summary>
    private GameObject mUpdate3;
    private AsynTexture mHeroIcon3;
    private UISprite mKuang3;
    private UILabel mLevelLabel31;
    private UILabel mLevelLabel32;
    private UILabel mCoinLabel31;
    private UILabel mGoldLabel32;
    private GameObject mBtnUpdate3;

    /// <summary>
    /// Bottom row buttons and the VIP container. mSpriteVIP and mLabelVIP are both labels under the
    /// "vips" child of the win panel.
    /// </summary>
    private GameObject mBtnAgain;
    private GameObject mBtnNext;
    private GameObject mBtnCompose;
    private GameObject mBtnShop;
    private GameObject mBtnVIP;
    private GameObject mBtnSuit;
    private GameObject mVIPContrainer;
    private UILabel mSpriteVIP;
    private UILabel mLabelVIP;
    private GameObject mBtnClose;

    /// <summary>
    /// Formation heroes of the main role, fetched in InitUi and read by every card handler and by
    /// the pay callback. Card slot i shows element i.
    /// </summary>
    List<NpcObject> mFormationNpcs = null;


    /// <summary>
    /// Set when the player clicks upgrade on a card whose hero is already at its level cap. They
    /// are reset in InitUi and read only by the level-5 check in the matching upgrade handler.
    /// </summary>
    private bool mIsMaxUpGradeShow1 = false;
    private bool mIsMaxUpGradeShow2 = false;
    private bool mIsMaxUpGradeShow3 = false;

    //============================================================
    public override void OnInit()
    {
        base.OnInit();

        SetTopClose(false);

        // All widget lookups, data binding and listener registration happen in this one call.
        InitUi();
    }

    private void InitUi()
    {
        // Each path must exist in the prefab; if FindChild finds nothing, the following
        // .gameObject or GetComponent access throws.
        mWinPanel = transform.FindChild("content/CC/win").gameObject;
        mNotVip = transform.FindChild("content/CC/win/notvip").gameObject;
        mNotVip.SetActive(false);
        mTimeLabel = transform.FindChild("content/CC/win/LabelTime").GetComponent<UILabel>();
        mCoinLabel = transform.FindChild("content/CC/win/LabelCoin").GetComponent<UILabel>();
        mStar1 = transform.FindChild("content/CC/win/effect/star1").gameObject;
        mStar2 = transform.FindChild("content/CC/win/effect/star2").gameObject;
        mStar3 = transform.FindChild("content/CC/win/effect/star3").gameObject;
        mStar1lizi = transform.FindChild("content/CC/win/effect/star1_lizi1").gameObject;
        mStar2lizi = transform.FindChild("content/CC/win/effect/star2_lizi2").gameObject;
        mStar3lizi = transform.FindChild("content/CC/win/effect/star3_lizi3").gameObject;
        mSound1 = transform.FindChild("content/CC/win/effect/sound1").gameObject;
        mSound2 = transform.FindChild("content/CC/win/effect/sound2").gameObject;
        mSound3 = transform.FindChild("content/CC/win/effect/sound3").gameObject;

        mLosePanel = transform.FindChild("content/CC/lose").gameObject;

        mUpdate1 = transform.FindChild("content/CC/update1").gameObject;
        mHeroIcon = transform.FindChild("content/CC/update1/rolepic").GetComponent<AsynTexture>();
        mKuang1 = transform.FindChild("content/CC/update1/kuang").GetComponent<UISprite>();
        mLevelLabel11 = transform.FindChild("content/CC/update1/level1").GetComponent<UILabel>();
        mLevelLabel12 = transform.FindChild("content/CC/update1/level2").GetComponent<UILabel>();
        mCoinLabel11 = transform.FindChild("content/CC/update1/labelcoin").GetComponent<UILabel>();
        mGoldLabel12 = transform.FindChild("content/CC/update1/labelgold").GetComponent<UILabel>();
        mBtnUpdate1 = transform.FindChild("content/CC/update1/btnupdate").gameObject;

        mUpdate2 = transform.FindChild("content/CC/update2").gameObject;
        mHeroIcon2 = transform.FindChild("content/CC/update2/rolepic").GetComponent<AsynTexture>();
        mKuang2 = transform.FindChild("content/CC/update2/kuang").GetComponent<UISprite>();
        mLevelLabel21 = transform.FindChild("content/CC/update2/level1").GetComponent<UILabel>();
        mLevelLabel22 = transform.FindChild("content/CC/update2/level2").GetComponent<UILabel>();
        mCoinLabel21 = transform.FindChild("content/CC/update2/labelcoin").GetComponent<UILabel>();
        mGoldLabel22 = transform.FindChild("content/CC/update2/labelgold").GetComponent<UILabel>();
        mBtnUpdate2 = transform.FindChild("content/CC/update2/btnupdate").gameObject;

        mUpdate3 = transform.FindChild("content/CC/update3").gameObject;
        mHeroIcon3 = transform.FindChild("content/CC/update3/rolepic").GetComponent<AsynTexture>();
        mKuang3 = transform.FindChild("content/CC/update3/kuang").GetComponent<UISprite>();
        mLevelLabel31 = transform.FindChild("content/CC/update3/level1").GetComponent<UILabel>();
        mLevelLabel32 = transform.FindChild("content/CC/update3/level2").GetComponent<UILabel>();
        mCoinLabel31 = transform.FindChild("content/CC/update3/labelcoin").GetComponent<UILabel>();
        mGoldLabel32 = transform.FindChild("content/CC/update3/labelgold").GetComponent<UILabel>();
        mBtnUpdate3 = transform.FindChild("content/CC/update3/btnupdate").gameObject;

        mBtnAgain = transform.FindChild("content/CC/btnagain").gameObject;
        mBtnNext = transform.FindChild("content/CC/btnnext").gameObject;
        mBtnCompose = transform.FindChild("content/CC/btncompose").gameObject;
        mBtnShop = transform.FindChild("content/CC/btnshop").gameObject;
        mBtnVIP = transform.FindChild("content/CC/btnvip").gameObject;
        mBtnSuit = transform.FindChild("content/CC/btnlibao").gameObject;
        mVIPContrainer = transform.FindChild("content/CC/win/vips").gameObject;
        mSpriteVIP = mVIPContrainer.transform.FindChild("SpriteVip").GetComponent<UILabel>();
        mLabelVIP = mVIPContrainer.transform.FindChild("LabelVip").GetComponent<UILabel>();
        mBtnClose = transform.FindChild("content/LT/topcommes/close/returnbtn").gameObject;

        // The fight result is read once. isWin equal to 1 takes the win branch, and any other
        // value takes the lose branch.
        data = SettleFightController.getInstance().GetFightData();

        if (data.isWin == 1)
        {
            int chapter = FightManager.GetInstance().GetChapter();
            int section = FightManager.GetInstance().GetSection();
            int chapterType = FightManager.GetInstance().GetChapterType();

            NMissionData missionData = ConfigManager.Instance.MissionConfigClass.GetMissionData(chapter);
            // When the section has reached the chapter's sub-mission count, the next stage is
            // section 1 of the following chapter. For example, chapter 3 with 5 subs at section 5
            // becomes chapter 4 section 1, and if the max chapter is 3, Next is hidden.
            if (section >= missionData.subs.Count)
            {                
                chapter += 1;
                section = 1;
                if (chapter > ConfigManager.Instance.MissionConfigClass.GetMaxChapter())
                {
                    mBtnNext.SetActive(false);
                }
            }
            ShowWinData();
        }
        else
        {
            int nCurChapter = FightManager.GetInstance().GetChapter();
            int nCurSection = FightManager.GetInstance().GetSection();
            // After a loss the Next button is always hidden.
            mBtnNext.SetActive(false);
            ShowLoseData();

            //发生失败事件 充值点2
            DCLevels.fail(string.Empty + nCurChapter + "-" + nCurSection, "lose");
            // The analytics event name joins the chapter and section, e.g. chapter 2 section 4
            // gives "lose2-4".
            DCEvent.onEvent("lose" + nCurChapter + "-" + nCurSection);

        }

        // Must be fetched before the layout below and before ShowHeroUpdateData, which both index
        // this list.
        mFormationNpcs = ServiceManager.ServiceScene.GetMainRole().GetFormationNpc();

        // One hero centres card 1 at x 9, and two heroes place cards 1 and 2 at x -200 and 200.
        // Any other count shows cards 2 and 3 and leaves every card at its prefab position.
        if (mFormationNpcs.Count == 1)
        {
            mUpdate1.transform.localPosition = new Vector3(9f, -10f, 0f);
            mUpdate2.SetActive(false);
            mUpdate3.SetActive(false);
        }
        else
        if (mFormationNpcs.Count == 2)
        {
            mUpdate1.transform.localPosition = new Vector3(-200f, -10f, 0f);
            mUpdate2.transform.localPosition = new Vector3(200f, -10f, 0f);
            mUpdate2.SetActive(true);
            mUpdate3.SetActive(false);
        }
        else
        {
            mUpdate2.SetActive(true);
            mUpdate3.SetActive(true);
        }

        // Reset so that a cap click on an earlier screen does not carry over.
        mIsMaxUpGradeShow1 = false;
        mIsMaxUpGradeShow2 = false;
        mIsMaxUpGradeShow3 = false;

        // Order matters: cards are bound first, then click handlers are attached, then the gift
        // button is hidden if charging is off.
        ShowHeroUpdateData();
        RisWinEventListener();
        ShowChargeBtn();

    }
    //新增按钮控制
    private void ShowChargeBtn()
    {
        // When GameConfig.GetChargeBtn(3, 0) returns false, the gift-pack button is hidden for the
        // rest of this screen.
        if (!GameConfig.GetChargeBtn(3, 0))
        {
            mBtnSuit.transform.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Fills the win panel: a formatted clear time, the coin reward, one to three stars and the VIP
    /// award text.
    /// </summary>
    private void ShowWinData()
    {
        mWinPanel.SetActive(true);
        mLosePanel.SetActive(false);
        string msg = TextItemManager.getInstance().GetText("complete_time");
        // The formatted time is passed as the argument to the "complete_time" text, so that text
        // must contain a format placeholder for it.
        string TimeString = IHelp.GetTimeFormal(data.UserTime);
        string str = string.Format(msg, TimeString);

        mTimeLabel.text = str;
        // The coin label shows the Gold field of the fight data.
        mCoinLabel.text = data.Gold.ToString();

        // Star value n turns on star objects 1 to n with their particle objects; the sound objects
        // turn on only when IHelp.GetSound() returns 1. A Star value outside 1 to 3 leaves every
        // star object as the prefab set it.
        if (data.Star == 1)
        {
            mStar1.SetActive(true);
            mStar1lizi.SetActive(true);
            if (IHelp.GetSound() == 1)
            {
                mSound1.SetActive(true);
            }

            mStar2.SetActive(false);
            mStar3.SetActive(false);
        }
        else if (data.Star == 2)
        {
            mStar1.SetActive(true);
            if (IHelp.GetSound() == 1)
            {
                mSound1.SetActive(true);
                mSound2.SetActive(true);
            }
            mStar2.SetActive(true);
            mStar3.SetActive(false);
            mStar1lizi.SetActive(true);
            mStar2lizi.SetActive(true);
        }
        else if (data.Star == 3)
        {
            mStar1.SetActive(true);
            if (IHelp.GetSound() == 1)
            {
                mSound1.SetActive(true);
                mSound2.SetActive(true);
                mSound3.SetActive(true);
            }
            mStar2.SetActive(true);
            mStar3.SetActive(true);
            mStar1lizi.SetActive(true);
            mStar2lizi.SetActive(true);
            mStar3lizi.SetActive(true);
        }


        // VIP level 0 hides the container. Any other level shows texts keyed by that level, e.g.
        // level 2 reads the keys "VIP2" and "vip_award_2".
        int vip = ServiceManager.ServiceScene.GetMainRole().GetVip();

        if (vip == 0)
        {
            mVIPContrainer.SetActive(false);
            mNotVip.SetActive(false);
        }
        else
        {
            mVIPContrainer.SetActive(true);
            mNotVip.SetActive(false);
            mSpriteVIP.text = TextItemManager.getInstance().GetText("VIP" + vip);
            mLabelVIP.text = TextItemManager.getInstance().GetText("vip_award_" + vip);
        }
    }

    /// <summary>
    /// The lose branch only swaps which panel is visible; the cards and buttons are still filled by
    /// InitUi.
    /// </summary>
    private void ShowLoseData()
    {
        mWinPanel.SetActive(false);
        mLosePanel.SetActive(true);
    }

    /// <summary>
    /// Rebinds every card from the current formation levels. It runs once in InitUi and again after
    /// each upgrade or paid max-up, so the labels always match item.level.
    /// </summary>
    private void ShowHeroUpdateData()
    {

        for (int i = 0; i < mFormationNpcs.Count; i++)
        {

            NpcObject item = mFormationNpcs[i];

            HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(item.npcId);
            // levelmax is the hero's cap. The next-level label is clamped to it: level 9 with cap
            // 10 shows 10, and level 10 with cap 10 also shows 10.
            int limitLev = heroData.levelmax;

            int nextLev = Mathf.Min(limitLev, 1 + item.level);

            if (i == 0)
            {
                // At the cap, the cost row of the previous level is read instead of the current
                // one (a hero at cap 60 reads row 59). The cost labels are hidden in that case
                // anyway.
                int costlev = item.level;

                // Capped hero: the arrow, cost widgets, upgrade button and "bg 1" are hidden,
                // "max" is shown, and both level labels are switched off.
                if (item.level >= limitLev)
                {
                    //隐藏按钮，显示max

                    mLevelLabel11.transform.parent.FindChild("arrow").gameObject.SetActive(false);
                    mLevelLabel11.transform.parent.FindChild("label1").gameObject.SetActive(false);
                    mLevelLabel11.transform.parent.FindChild("gold").gameObject.SetActive(false);
                    mLevelLabel11.transform.parent.FindChild("labelcoin").gameObject.SetActive(false);
                    mLevelLabel11.transform.parent.FindChild("damond").gameObject.SetActive(false);
                    mLevelLabel11.transform.parent.FindChild("labelgold").gameObject.SetActive(false);
                    mLevelLabel11.transform.parent.FindChild("btnupdate").gameObject.SetActive(false);
                    mLevelLabel11.transform.parent.FindChild("bg 1").gameObject.SetActive(false);

                    mLevelLabel11.transform.parent.FindChild("max").gameObject.SetActive(true);

                    mLevelLabel12.gameObject.SetActive(false);

                    costlev = item.level - 1;
                    mLevelLabel11.gameObject.SetActive(false);
                }
                else
                {
                    // Below the cap only the next-level label and "max" are toggled; the widgets
                    // hidden by the cap branch are not reactivated here.
                    mLevelLabel12.gameObject.SetActive(true);
                    mLevelLabel11.transform.parent.FindChild("max").gameObject.SetActive(false);
                }

                // The displayed cost comes from the same GetUpdateCost(1, level) table the upgrade
                // handler charges from, so the shown price matches the amount deducted.
                UpGradeData upGradedata = ConfigManager.Instance.GameConfigClass.GetUpdateCost(1, costlev);
                int Coin = upGradedata.coin;
                int Gold = upGradedata.gold;

                //下面的是绑定数据

                mLevelLabel11.text = item.level.ToString();
                mLevelLabel12.text = nextLev + string.Empty;

                mCoinLabel11.text = Coin.ToString();
                mGoldLabel12.text = Gold.ToString();

                mHeroIcon.SetData(heroData.icon, Vector3.one);
                // Frame and background sprite names append the hero quality, e.g. quality 3 gives
                // "frame03" and "back03".
                mKuang1.spriteName = "frame0" + heroData.quality;

                mKuang1.transform.parent.FindChild("di").GetComponent<UISprite>().spriteName = "back0" + heroData.quality;
            }
            else
            if (i == 1)
            {
                // Same binding as card 1, applied to the card 2 widgets.
                int costlev = item.level;

                if (item.level >= limitLev)
                {
                    //隐藏按钮，显示max

                    mLevelLabel21.transform.parent.FindChild("arrow").gameObject.SetActive(false);
                    mLevelLabel21.transform.parent.FindChild("label1").gameObject.SetActive(false);
                    mLevelLabel21.transform.parent.FindChild("gold").gameObject.SetActive(false);
                    mLevelLabel21.transform.parent.FindChild("labelcoin").gameObject.SetActive(false);
                    mLevelLabel21.transform.parent.FindChild("damond").gameObject.SetActive(false);
                    mLevelLabel21.transform.parent.FindChild("labelgold").gameObject.SetActive(false);
                    mLevelLabel21.transform.parent.FindChild("btnupdate").gameObject.SetActive(false);
                    mLevelLabel21.transform.parent.FindChild("bg 1").gameObject.SetActive(false);

                    mLevelLabel21.transform.parent.FindChild("max").gameObject.SetActive(true);

                    mLevelLabel22.gameObject.SetActive(false);
                    mLevelLabel21.gameObject.SetActive(false);
                    costlev = item.level - 1;
                }
                else
                {
                    mLevelLabel22.gameObject.SetActive(true);
                    mLevelLabel21.transform.parent.FindChild("max").gameObject.SetActive(false);
                }

                UpGradeData upGradedata = ConfigManager.Instance.GameConfigClass.GetUpdateCost(1, costlev);
                int Coin = upGradedata.coin;
                int Gold = upGradedata.gold;

                //下面的是绑定数据

                mLevelLabel21.text = item.level.ToString();
                mLevelLabel22.text = nextLev + string.Empty;

                mCoinLabel21.text = Coin.ToString();
                mGoldLabel22.text = Gold.ToString();

                mHeroIcon2.SetData(heroData.icon, Vector3.one);
                mKuang2.spriteName = "frame0" + heroData.quality;

                mKuang2.transform.parent.FindChild("di").GetComponent<UISprite>().spriteName = "back0" + heroData.quality;
            }
            else
            {
                // Same binding as card 1, applied to the card 3 widgets for every remaining index.
                int costlev = item.level;

                if (item.level >= limitLev)
                {
                    //隐藏按钮，显示max

                    mLevelLabel31.transform.parent.FindChild("arrow").gameObject.SetActive(false);
                    mLevelLabel31.transform.parent.FindChild("label1").gameObject.SetActive(false);
                    mLevelLabel31.transform.parent.FindChild("gold").gameObject.SetActive(false);
                    mLevelLabel31.transform.parent.FindChild("labelcoin").gameObject.SetActive(false);
                    mLevelLabel31.transform.parent.FindChild("damond").gameObject.SetActive(false);
                    mLevelLabel31.transform.parent.FindChild("labelgold").gameObject.SetActive(false);
                    mLevelLabel31.transform.parent.FindChild("btnupdate").gameObject.SetActive(false);
                    mLevelLabel31.transform.parent.FindChild("bg 1").gameObject.SetActive(false);

                    mLevelLabel31.transform.parent.FindChild("max").gameObject.SetActive(true);

                    mLevelLabel32.gameObject.SetActive(false);
                    mLevelLabel31.gameObject.SetActive(false);
                    costlev = item.level - 1;
                }
                else
                {
                    mLevelLabel32.gameObject.SetActive(true);
                    mLevelLabel31.transform.parent.FindChild("max").gameObject.SetActive(false);
                }

                UpGradeData upGradedata = ConfigManager.Instance.GameConfigClass.GetUpdateCost(1, costlev);
                int Coin = upGradedata.coin;
                int Gold = upGradedata.gold;

                //下面的是绑定数据

                mLevelLabel31.text = item.level.ToString();
                mLevelLabel32.text = nextLev + string.Empty;

                mCoinLabel31.text = Coin.ToString();
                mGoldLabel32.text = Gold.ToString();

                mHeroIcon3.SetData(heroData.icon, Vector3.one);
                mKuang3.spriteName = "frame0" + heroData.quality;

                mKuang3.transform.parent.FindChild("di").GetComponent<UISprite>().spriteName = "back0" + heroData.quality;
            }
        }
    }

    //下边是按钮的点击操作
    private void RisWinEventListener()
    {

        // Each assignment replaces any earlier onClick delegate on the button, so calling this
        // again does not stack handlers.
        UIEventListener.Get(mBtnAgain).onClick = AgainBtn;
        UIEventListener.Get(mBtnNext).onClick = NextBtn;
        UIEventListener.Get(mBtnCompose).onClick = ComposeBtn;
        UIEventListener.Get(mBtnShop).onClick = ShopBtn;
        UIEventListener.Get(mBtnVIP).onClick = VIPBtn;
        UIEventListener.Get(mBtnSuit).onClick = SuitBtn;

        UIEventListener.Get(mBtnUpdate1).onClick = UpdateHeroBtn;
        UIEventListener.Get(mBtnUpdate2).onClick = UpdateItem2Btn;
        UIEventListener.Get(mBtnUpdate3).onClick = UpdateItem3Btn;
        UIEventListener.Get(mBtnClose).onClick = ReturnToMain;
        UIEventListener.Get(mNotVip).onClick = ToVip;

        // Pay results arrive through the client dispatcher as a product id string and are handled
        // by SuperLevelUpSuccess.
        IClientEventManager.ClientDispatcher.AddEventListener("Event_PayCallBack", SuperLevelUpSuccess);
    }

    private void RomveWinListener()
    {
        // Mirrors RisWinEventListener entry for entry; a button added there needs clearing here
        // too.
        UIEventListener.Get(mBtnAgain).onClick = null;
        UIEventListener.Get(mBtnNext).onClick = null;
        UIEventListener.Get(mBtnCompose).onClick = null;
        UIEventListener.Get(mBtnShop).onClick = null;
        UIEventListener.Get(mBtnVIP).onClick = null;
        UIEventListener.Get(mBtnSuit).onClick = null;
        UIEventListener.Get(mBtnUpdate1).onClick = null;
        UIEventListener.Get(mBtnUpdate2).onClick = null;
        UIEventListener.Get(mBtnUpdate3).onClick = null;
        UIEventListener.Get(mBtnClose).onClick = null;
        UIEventListener.Get(mNotVip).onClick = null;
        // Without this removal, a later pay callback would still reach this screen after Destroy.
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_PayCallBack", SuperLevelUpSuccess);
    }

    private void ToVip(GameObject go)
    {
        // The VIP position is set before InitUI opens the VIP screen.
        VipController.getInstance().SetVipPos(3);
        VipController.getInstance().InitUI();
    }

    private void ReturnToMain(GameObject go)
    {
        // Flags PVE mode on FightManager, then loads the "Main" scene; NextBtn does the same.
        FightManager.GetInstance().SetPve(true);
        SwitchLevel.LoadLevel("Main");
    }

    /// <summary>
    /// Upgrade flow for card 1, formation index 0. The steps are: cap check, coin check, gold
    /// check, then spend, redraw, sync and gift check.
    /// </summary>
    private void UpdateHeroBtn(GameObject go)
    {
        // The card index is stored before any guard, so even an early return leaves this card as
        // the target of a later pay callback.
        SettleFightController.getInstance().SetFightNpcNum(0);
        if (mFormationNpcs.Count <= 0)
        {
            return;
        }
        NpcObject item = mFormationNpcs[0];

        HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(item.npcId);

        // Only card 1 reports these two analytics events.
        DCEvent.onEvent("UpdateHeroBtn");
        CSharpRoot.Instance.SendEventNew(UmEventDefine.UpdateHeroBtn);

        // A capped hero gets a hint instead of an upgrade, and the card's flag is set.
        if (item.level >= heroData.levelmax)
        {
            string msg = TextItemManager.getInstance().GetText("level_hint");
            MsgHintController.getInstance().Hint(msg);
            mIsMaxUpGradeShow1 = true;
            return;
        }
        bool isMaxUpGrade = false;

        // The charge-max-hero setting is read only for heroes at level 5 or above whose card has
        // not yet been clicked at the cap.
        if (!mIsMaxUpGradeShow1 && item.level >= 5)
        {
            isMaxUpGrade = GameConfig.GetChargeMaxHero() == 1;
        }

        // Going up from level L costs row L; e.g. a level 7 hero pays row 7 to reach level 8.
        UpGradeData upGradedata = ConfigManager.Instance.GameConfigClass.GetUpdateCost(1, item.level);
        int Coin = upGradedata.coin;
        int Gold = upGradedata.gold;
        int ServiceCoin = ServiceManager.ServiceScene.GetMainRole().GetCoin();
        int ServiceGold = ServiceManager.ServiceScene.GetMainRole().GetGold();

        // Coin is checked before gold. On a shortfall, coin type 1 opens NotDiamondshop with type
        // 2 and type 2 opens the gold shop; any other value opens nothing. Nothing is spent either
        // way.
        if (ServiceCoin < Coin)
        {
            if (GameConfig.GetChargeCoinType() == 1)
            {
                NotDiamondshopController.getInstance().SetType(2);
                NotDiamondshopController.getInstance().InitUI();
            }
            else if (GameConfig.GetChargeCoinType() == 2)
            {
                GoldShopController.getInstance().InitUi();
            }

            //need Coin
            return;
        }

        // Gold shortfall: diamond type 1 opens NotDiamondshop with type 1, and type 2 opens the
        // diamond shop.
        if (ServiceGold < Gold)
        {
            if (GameConfig.GetChargeDiamondType() == 1)
            {
                NotDiamondshopController.getInstance().SetType(1);
                NotDiamondshopController.getInstance().InitUI();
            }
            else if (GameConfig.GetChargeDiamondType() == 2)
            {
                DiamondShopController.getInstance().InitUi();
            }                
            return;
        }

        // The old level is kept so CheckLevelGift can scan the range that was crossed.
        int oldlevel = item.level;
        item.level += 1;
        // Costs are deducted by adding negative amounts to the main role.
        ServiceManager.ServiceScene.GetMainRole().AddCoin(-Coin);
        ServiceManager.ServiceScene.GetMainRole().AddGold(-Gold);

        // Cards are redrawn before the changed hero is handed to ServiceManager.
        ShowHeroUpdateData();

        ServiceManager.UpdateNpcInfo(item);

        // A normal upgrade crosses exactly one level, so one gift row is checked.
        CheckLevelGift(oldlevel, item.level);

        // Task checks 2 and 4 run after every level change on this screen, including the paid
        // max-up.
        ServiceManager.CheckUserTask(2);
        ServiceManager.CheckUserTask(4);

        CSharpRoot.Instance.SendEvent("event_025");
    }


    /// <summary>
    /// Card 2 (index 1) follows the card 1 flow but sends no analytics events.
    /// </summary>
    private void UpdateItem2Btn(GameObject go)
    {
        SettleFightController.getInstance().SetFightNpcNum(1);
        if (mFormationNpcs.Count <= 1)
        {
            return;
        }
        NpcObject item = mFormationNpcs[1];

        HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(item.npcId);

        if (item.level >= heroData.levelmax)
        {
            string msg = TextItemManager.getInstance().GetText("level_hint");
            MsgHintController.getInstance().Hint(msg);
            mIsMaxUpGradeShow2 = true;
            return;
        }

        bool isMaxUpGrade = false;

        if (!mIsMaxUpGradeShow2 && item.level >= 5)
        {
            isMaxUpGrade = GameConfig.GetChargeMaxHero() == 1;
        }

        UpGradeData upGradedata = ConfigManager.Instance.GameConfigClass.GetUpdateCost(1, item.level);
        int Coin = upGradedata.coin;
        int Gold = upGradedata.gold;
        int ServiceCoin = ServiceManager.ServiceScene.GetMainRole().GetCoin();
        int ServiceGold = ServiceManager.ServiceScene.GetMainRole().GetGold();

        if (ServiceCoin < Coin)
        {
            if (GameConfig.GetChargeCoinType() == 1)
            {
                NotDiamondshopController.getInstance().SetType(2);
                NotDiamondshopController.getInstance().InitUI();
            }
            else if (GameConfig.GetChargeCoinType() == 2)
            {
                GoldShopController.getInstance().InitUi();
            }
            return;
        }

        if (ServiceGold < Gold)
        {
            if (GameConfig.GetChargeDiamondType() == 1)
            {
                NotDiamondshopController.getInstance().SetType(1);
                NotDiamondshopController.getInstance().InitUI();
            }
            else if (GameConfig.GetChargeDiamondType() == 2)
            {
                DiamondShopController.getInstance().InitUi();
            }
            return;
        }

        int oldlevel = item.level;
        item.level += 1;
        ServiceManager.ServiceScene.GetMainRole().AddCoin(-Coin);
        ServiceManager.ServiceScene.GetMainRole().AddGold(-Gold);


        ShowHeroUpdateData();

        ServiceManager.UpdateNpcInfo(item);

        CheckLevelGift(oldlevel, item.level);

        ServiceManager.CheckUserTask(2);
        ServiceManager.CheckUserTask(4);

        CSharpRoot.Instance.SendEvent("event_025");
    }

    /// <summary>
    /// Card 3 (index 2) follows the card 1 flow but sends no analytics events.
    /// </summary>
    private void UpdateItem3Btn(GameObject go)
    {
        SettleFightController.getInstance().SetFightNpcNum(2);
        if (mFormationNpcs.Count <= 2)
        {
            return;
        }
        NpcObject item = mFormationNpcs[2];

        HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(item.npcId);

        if (item.level >= heroData.levelmax)
        {
            Debug.Log(item);
            string msg = TextItemManager.getInstance().GetText("level_hint");
            MsgHintController.getInstance().Hint(msg);
            mIsMaxUpGradeShow3 = true;
            return;
        }

        bool isMaxUpGrade = false;

        if (!mIsMaxUpGradeShow3 && item.level >= 5)
        {
            isMaxUpGrade = GameConfig.GetChargeMaxHero() == 1;
        }

        UpGradeData upGradedata = ConfigManager.Instance.GameConfigClass.GetUpdateCost(1, item.level);
        int Coin = upGradedata.coin;
        int Gold = upGradedata.gold;
        int ServiceCoin = ServiceManager.ServiceScene.GetMainRole().GetCoin();
        int ServiceGold = ServiceManager.ServiceScene.GetMainRole().GetGold();

        if (ServiceCoin < Coin)
        {
            if (GameConfig.GetChargeCoinType() == 1)
            {
                NotDiamondshopController.getInstance().SetType(2);
                NotDiamondshopController.getInstance().InitUI();
            }
            else if (GameConfig.GetChargeCoinType() == 2)
            {
                GoldShopController.getInstance().InitUi();
            }
            return;
        }

        if (ServiceGold < Gold)
        {
            if (GameConfig.GetChargeDiamondType() == 1)
            {
                NotDiamondshopController.getInstance().SetType(1);
                NotDiamondshopController.getInstance().InitUI();
            }
            else if (GameConfig.GetChargeDiamondType() == 2)
            {
                DiamondShopController.getInstance().InitUi();
            }
            return;
        }

        int oldlevel = item.level;
        item.level += 1;
        ServiceManager.ServiceScene.GetMainRole().AddCoin(-Coin);
        ServiceManager.ServiceScene.GetMainRole().AddGold(-Gold);


        ShowHeroUpdateData();

        ServiceManager.UpdateNpcInfo(item);

        CheckLevelGift(oldlevel, item.level);

        ServiceManager.CheckUserTask(2);
        ServiceManager.CheckUserTask(4);

        CSharpRoot.Instance.SendEvent("event_025");
    }

    /// <summary>
    /// Requests the "Upgrade_Max" purchase for the last clicked card only when that hero is below
    /// level 60. The stored index must be within the formation list.
    /// </summary>
    private void SuperUpGrade()
    {
        int num = SettleFightController.getInstance().GetFightNpcNum();
        NpcObject item = mFormationNpcs[num];

        if (item.level < 60)
        {
            DXIGame.Pay("Upgrade_Max");

            CSharpRoot.Instance.SendEvent("event_006");
        }
        else
        {
            Debug.LogError("have enough level");
        }
    }

    /// <summary>
    /// The payload is cast to string, so any non-string payload throws. Only product ids matched by
    /// IAPPropID.IDContrains for "Upgrade_Max" are handled.
    /// </summary>
    private void SuperLevelUpSuccess(System.Object obj)
    {
        string productID = (string)obj;

        if (IAPPropID.IDContrains("Upgrade_Max", productID))
        {
            PlayerUpgradeSuccessedSound();

            int num = SettleFightController.getInstance().GetFightNpcNum();
            // The target is the card index stored by the last upgrade-button click, and it must be
            // within the formation list.
            NpcObject item = mFormationNpcs[num];
            int oldlevel = item.level;
            // The level jumps straight to 60, so CheckLevelGift below walks every skipped level;
            // e.g. 12 to 60 checks rows 13 through 60.
            item.level = 60;

            ShowHeroUpdateData();

            ServiceManager.UpdateNpcInfo(item);

            ServiceManager.CheckUserTask(2);
            ServiceManager.CheckUserTask(4);

            CheckLevelGift(oldlevel, item.level);
        }
    }

    /// <summary>
    /// 由于英雄的等级变化可能会跳跃，所以我们不能只判断当前的等级，
    /// 如从1级开始，可能会出现1 - 3 - 5 - 15 这样的情况.
    /// 这样，如果我们如果只判断15，那就可能错过一些等级礼包，比如 3,
    /// 只有保证1-3、3-5、5-15这每一次升级都去判断1-15这个范围内的
    /// 升级事件。
    /// </summary>
    /// <param name="oldlevel"></param>
    /// <param name="newlevel"></param>
    private void CheckLevelGift(int oldlevel, int newlevel)
    {
        // The range is old+1 through new inclusive: 5 to 15 checks rows 6 to 15, and equal levels
        // check nothing. A missing row is logged and skipped, so later rows are still checked.
        for (int i = oldlevel + 1; i <= newlevel; i++)
        {
            UpGradeData upGradedata = ConfigManager.Instance.GameConfigClass.GetUpdateCost(1, i);
            if (upGradedata == null)
            {
                Debug.LogError("Error! UpGrade Cost is Null , Level :" + i);
                continue;
            }
            upGradedata.upgradeEvent.CheckLevelGift(3);
        }
    }

    public void PlayerUpgradeSuccessedSound()
    {
        // The sound comes from the AudioSource on "content/CC". A missing source is skipped, and
        // playback starts 0.3 seconds later only when the sound setting is 1.
        AudioSource audio = transform.FindChild("content/CC").GetComponent<AudioSource>();

        if ( null != audio)
        {
            if (IHelp.GetSound() == 1)
            {
                audio.PlayDelayed(0.3f);
            }                
        }
    }
    /// <summary>
    /// Opens the same diamond-shortage screens as the gold check in the upgrade handlers, and
    /// returns early when transform compares equal to null.
    /// </summary>
    private void ShowDiamondHint()
    {
        if (transform == null)
        {
            return;
        }
        if (GameConfig.GetChargeDiamondType() == 1)
        {
            NotDiamondshopController.getInstance().SetType(1);
            NotDiamondshopController.getInstance().InitUI();
        }
        else if (GameConfig.GetChargeDiamondType() == 2)
        {
            DiamondShopController.getInstance().InitUi();
        }
    }

    private void Cancel()
    {
    }

    /// <summary>
    /// The current chapter, section and type are handed to CarbonMissionController before
    /// GetInCarbon is called, so the same stage is entered again.
    /// </summary>
    private void AgainBtn(GameObject go)
    {
        int nCurChapter = FightManager.GetInstance().GetChapter();
        int nCurSection = FightManager.GetInstance().GetSection();
        int chapterType = FightManager.GetInstance().GetChapterType();

        CarbonMissionController.getInstance().SetClickCarbonInfo(nCurChapter, nCurSection, chapterType);


        //发生重新战斗事件 充值点
        DCEvent.onEvent("AgainBtn");
        DCEvent.onEventCount("AgainBtn", 1); //功能按钮统计
        CSharpRoot.Instance.SendEventNew(UmEventDefine.AgainBtn);
        CarbonMissionController.getInstance().GetInCarbon();

    }

    private void NextBtn(GameObject go)
    {
        FightManager.GetInstance().SetPve(true);
        SwitchLevel.LoadLevel("Main");
    }

    private void ComposeBtn(GameObject go)
    {

        ComposeController.getInstance().InitUI();

    }

    private void ShopBtn(GameObject go)
    {

        // Opens the shop, then records the click in both analytics channels.
        ShopController.getInstance().InitUI();

        //发生点击商店事件
        DCEvent.onEvent("ShopBtn");
        CSharpRoot.Instance.SendEventNew(UmEventDefine.ShopBtn);
    }

    private void VIPBtn(GameObject go)
    {
        // Opens the VIP screen without setting a VIP position, unlike ToVip.
        VipController.getInstance().InitUI();

        //发生点击VIP事件
        DCEvent.onEvent("VIPBtn");
        CSharpRoot.Instance.SendEventNew(UmEventDefine.VIPBtn);
    }

    private void SuitBtn(GameObject go)
    {
        // The gift-pack screen opens only if at least one charge feature is enabled. Otherwise the
        // button is hidden on the first click.
        if (GameConfig.GetChargeNewUser() == 1 || GameConfig.GetChargeLucky() == 1 || GameConfig.GetChargeSuperSkill() == 1 || GameConfig.GetChargeSuit() == 1)
        {
            List<int> listID = ConfigManager.Instance.ChargeShopConfigClass.GetAllGiftShopId();
            List<string> listUsed = ServiceManager.ServiceScene.GetMainRole().GetAstrictshops();
            // Each bought id is parsed as an int and removes one matching entry from the gift
            // list; a non-numeric entry makes int.Parse throw. A null bought list leaves the gift
            // list whole.
            if (listUsed != null)
            {
                foreach (string item in listUsed)
                {
                    if (listID.Contains(int.Parse(item)))
                    {
                        listID.Remove(int.Parse(item));
                    }
                }

            }
            // The first gift not yet bought becomes the opening tab; once every gift is bought, the
            // first gift of the shop does.
            GiftShoppingController.getInstance().SetGiftShopTab(listID.Count > 0 ? listID[0] : ConfigManager.Instance.ChargeShopConfigClass.GetAllGiftShopId()[0]);
            // The tab is set before InitUI opens the gift shop.
            GiftShoppingController.getInstance().InitUI();
        }
        else
        {
            mBtnSuit.SetActive(false);
        }
    }

    /// <summary>
    /// Listeners are cleared before the base class destroys the screen.
    /// </summary>
    public override void Destroy()
    {
        RomveWinListener();

        base.Destroy();
    }
}
