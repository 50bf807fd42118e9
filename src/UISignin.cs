/*
 * Drives a seven-day sign-in window. UISignin finds its widgets, builds seven signin day cards
 * from a template, shows the final reward, and wires the claim, VIP, close and reward-detail
 * clicks. A claim in ToSignIn grants the reward for day m_signinday, records it on the main role,
 * dims the matching cards and queues the reward icon with SignMono. On a timer, SignMono plays a
 * particle effect and shows a hint for one queued entry at a time. Rewards are keyed by strings of
 * the form "day-column", and one item-code dispatch (1, 2, 4000007, 3000016, otherwise an item)
 * decides how each reward is granted, drawn and described.
 */
using UnityEngine;
using Force;
using System.Collections.Generic;
using System;

public class UISignin : UIBase {

    private GameObject mClose;
    private GameObject mCloseBtn;// 关闭按钮
    private UIScrollView mScrollView;
    private UIScrollBar mScrollBar;
    private Transform mSigninGrid;
    private Transform mSigninItem;
    private GameObject mSigninLi;
    private UILabel mDay;
    /// <summary>
    /// Continue-sign count read in SetBtn; it decides m_signinday, which card gets highlighted, and
    /// the ShowList scroll position.
    /// </summary>
    private int mConSign;
    /// <summary>
    /// Claimed reward keys of the form "day-column" from the main role's GetSign; SignItem checks
    /// it, and ToSignIn and RepariSignin append to it.
    /// </summary>
    private List<string> mSignList;
    private GameObject kuang;
    private UISprite mkuang;
    private UISprite mkuangbg;

    private AsynTexture mIcom;
    private UILabel mNum;

    private Transform mYetget;
    /// <summary>
    /// Key of the final reward shown in the "final" panel and opened by Title; it is "3-0" or "7-0"
    /// depending on the continue count.
    /// </summary>
    private string msign;

    private int mCurrVip;

    private string mLastWeek;
    private int mlastweek;

    private string mNowWeek;
    private int mnowweek;

    /// <summary>
    /// Running day counter; the build loop increments it before creating each card, so the cards
    /// get days 1 through 7.
    /// </summary>
    private int signnum;

    private ParticleSystem mPs;
    // [NGUI 增加
    private UISprite signfinalPic;
    private UILabel showGiftInform;

    private bool m_IsSignitemList = false;
    /// <summary>
    /// Day that the next claim targets, set in SetBtn; it keeps its initial 0 when today's sign-in
    /// is already recorded.
    /// </summary>
    private int m_signinday = 0;
    private GameObject mBtn;
    private GameObject mVipBtn;
    private string signnnn;
    private signin msiginli;
    /// <summary>
    /// Cards in day order: index 0 is day 1, so day d sits at index d-1.
    /// </summary>
    private List<signin> mSigninlis;
    /// <summary>
    /// Today as year-month-day with unpadded numbers, compared by plain string equality with
    /// mLastWeek in SetBtn.
    /// </summary>
    private string mNowDate;
    // ]NGUI 增加

    SignMono mSignMono;

    public UISignin()
    {
       
    }

    public override void OnInit()
    {
        base.OnInit();
        Init();
    }

    private void Init()
    {
        mScrollView = transform.FindChild("content/CC/content/ItemList").GetComponent<UIScrollView>();
        SetSortOrder(mScrollView.panel);
        mScrollBar = transform.FindChild("content/CC/content/dropdown").GetComponent<UIScrollBar>();
        mSigninItem = mScrollView.transform.FindChild("uiGrid");
        mSigninLi = transform.FindChild("content/CC/content/one").gameObject;
        mCloseBtn = transform.FindChild("content/CC/content/bg/bg/close").gameObject;
        mClose = transform.FindChild("bg").gameObject;
        mDay = transform.FindChild("content/CC/content/bg/bg/Sprite5/num").GetComponent<UILabel>();

        mIcom = transform.FindChild("content/CC/content/final/icon").GetComponent<AsynTexture>();
        mkuang = transform.FindChild("content/CC/content/final/kuang").GetComponent<UISprite>();
        UIAtlas atlas = transform.FindChild("content/CC/content/final/kuang").GetComponent<UIAtlas>();
        mkuangbg = transform.FindChild("content/CC/content/final/kuangbg").GetComponent<UISprite>();
        mNum = transform.FindChild("content/CC/content/final/num").GetComponent<UILabel>();
        kuang = transform.FindChild("content/CC/content/final/kuang").gameObject;

        mYetget = transform.FindChild("content/CC/content/final/kuang1");
        mPs = transform.FindChild("content/CC/Effect").GetComponent<ParticleSystem>();
        // Registered here and unregistered in Destroy; Init hands it the effect particle system
        // that its Update plays.
        mSignMono = new SignMono();
        mSignMono.ClassName = "SignMono";
        SceneScriptManager.Reg(mSignMono);
        mSignMono.Init(mPs);

        // [NGUI 增加
        signfinalPic = transform.FindChild("content/CC/content/bg/bg/Sprite4").GetComponent<UISprite>();
        showGiftInform = transform.FindChild("content/CC/content/Sprite13/num").GetComponent<UILabel>();
        mBtn = transform.FindChild("content/CC/content/btn/btn").gameObject;
        mVipBtn = transform.FindChild("content/CC/content/btn/vip_btn").gameObject;
        // ]NGUI 增加
        mScrollBar.value = 0;

        // VIP level is read once; both the vip button state below and BuyVip use this cached
        // value.
        mCurrVip = ServiceManager.ServiceScene.GetMainRole().GetVip();

        // Default final reward key "3-0"; its reward is looked up through the hero config, and the
        // icon is drawn 219 by 219 with a count label of 1.
        msign = 3 + "-" + 0;
        signfinalPic.spriteName = "3tian";
        mIcom.mPath = ConfigManager.Instance.HeroConfigClass.GetHeroData(ConfigManager.Instance.SignConfigClass.GetSignData(msign).item).icon;
        mIcom.gameObject.GetComponent<UITexture>().width = 219;
        mIcom.gameObject.GetComponent<UITexture>().height = 219;
        mNum.text = "1";
        showGiftInform.text = ConfigManager.Instance.HeroConfigClass.GetHeroData(ConfigManager.Instance.SignConfigClass.GetSignData(msign).item).desc;
        // Once the continue count exceeds 3, for example at 4, the final reward switches to "7-0".
        // That reward is read from the item config and drawn 187 by 187.
        if (ServiceManager.ServiceScene.GetMainRole().GetContinueSign() > 3)
        {
            signfinalPic.spriteName = "jianglitxt";
            msign = 7 + "-" + 0;
            mNum.text = "1";
            mIcom.gameObject.GetComponent<UITexture>().width = 187;
            mIcom.gameObject.GetComponent<UITexture>().height = 187;
            mIcom.mPath = ConfigManager.Instance.ItemsConfigClass.GetItemData(ConfigManager.Instance.SignConfigClass.GetSignData(msign).item).icon;
            showGiftInform.text = ConfigManager.Instance.ItemsConfigClass.GetItemData(ConfigManager.Instance.SignConfigClass.GetSignData(msign).item).desc;
        }
        // At VIP 4 the vip button is tinted black and loses its collider, so it takes no clicks;
        // BuyVip also checks for a level below 4.
        if (mCurrVip == 4)
        {
            mVipBtn.GetComponent<BoxCollider>().enabled = false;
            mVipBtn.GetComponent<UISprite>().color = new Color(0, 0, 0);
        }
        // The "kuang1" marker stays hidden unless the final reward key is already among the
        // claimed keys.
        mYetget.gameObject.SetActive(false);
        mSignList = new List<string>();
        mSignList = ServiceManager.ServiceScene.GetMainRole().GetSign();
        if (mSignList.Contains(msign))
        {
            mYetget.gameObject.SetActive(true);
        }

        mLastWeek = ServiceManager.ServiceScene.GetMainRole().GetLastSign();
        DateTime now = System.DateTime.Now;
        mNowDate = now.Year + "-" + now.Month + "-" + now.Day;
        // Order matters: SignItem builds the cards here because mSigninlis is still null, SetBtn
        // then indexes mSigninlis, and listeners are wired last.
        SignItem();
        SetVip();

        SetBtn();
        // 监听点击事件
        RisEventListener();
    }

    /// <summary>
    /// SetBtn has three outcomes. If the last sign date equals today, the button is disabled and
    /// isSignin is set, while m_signinday is left unchanged. Otherwise a count below 7, for example
    /// 2, makes m_signinday 3 and highlights bg2 on index 2, the day 3 card. A count of 7 or more
    /// disables the button, keeps m_signinday at the count and highlights nothing.
    /// </summary>
    public void SetBtn()
    {
        mConSign = ServiceManager.ServiceScene.GetMainRole().GetContinueSign();
        mDay.text = mConSign + "";

        if (mLastWeek == mNowDate)
        {
            // A black tint plus a disabled collider is how this window shows a button as unusable.
            mBtn.GetComponent<UISprite>().color = new Color32(0, 0, 0, 255);
            mBtn.GetComponent<BoxCollider>().enabled = false;
            // signin.SetOneSigninOff only dims cards while this flag is true.
            SigninController.getInstance().isSignin = true;
        }
        else
        {
            if (mConSign >= 7)
            {
                mBtn.GetComponent<UISprite>().color = new Color32(0, 0, 0, 255);
                mBtn.GetComponent<BoxCollider>().enabled = false;
                m_signinday = mConSign;
            }
            else
            {
                m_signinday = mConSign + 1;
            }
            Debug.Log(mConSign);
            // The guard keeps the index inside the seven cards, 0 to 6.
            if (mConSign < 7)
            {
                mSigninlis[mConSign].root.transform.FindChild("content/" + 0 + "/on/bg2").gameObject.SetActive(true);

            }
        }
    }

    public void BuyCommon(GameObject go)
    {
        // The clicked object is ignored; every click goes to ToSignIn.
        ToSignIn();
    }
    public void BuyVip(GameObject go)
    {
        if (mCurrVip < 4)
        {
            VipController.getInstance().InitUI();
        }
    }
    /// <summary>
    /// Fills the six VIP labels from the text keys VIP1 to VIP6.
    /// </summary>
    private void SetVip()
    {
        transform.FindChild("content/CC/content/vipnum/sprite 1/label 1").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP1");
        transform.FindChild("content/CC/content/vipnum/sprite 2/label 2").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP2");
        transform.FindChild("content/CC/content/vipnum/sprite 3/label 3").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP3");
        transform.FindChild("content/CC/content/vipnum/sprite 4/label 4").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP4");
        transform.FindChild("content/CC/content/vipnum/sprite 5/label 5").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP5");
        transform.FindChild("content/CC/content/vipnum/sprite 6/label 6").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP6");
    }

    /// <summary>
    /// Returns early if the window's transform is gone.
    /// </summary>
    private void ShowList()
    {
        if (transform == null)
        {
            return;
        }
        // Each day moves the bar by one sixth: a count of 1 gives 0, 4 gives 0.5 and 7 gives 1.0,
        // while a count of 0 would give a negative value.
        mScrollBar.value = 0.16666667f * (mConSign - 1);
    }

    /// <summary>
    /// Only queues the effect; SignMono shows it on a later Update once its interval has passed.
    /// </summary>
    public void ShowEffect(AsynTexture texture, string name)
    {
        mSignMono.Add(texture, name);
    }

    /// <summary>
    /// Works in two modes. It builds the seven cards when the list is null or empty, and otherwise
    /// refreshes the card for m_signinday.
    /// </summary>
    private void SignItem()
    {
        // 签到界面显示刷新
        if (mSigninlis != null && mSigninlis.Count > 0)
        {
            // Refreshes only if the key "m_signinday-0" has been claimed. It matches cards by
            // their GameObject name parsed as a day number, so int.Parse throws on a non-numeric
            // name. For example, with m_signinday 3 and "3-0" claimed, card "3" shows its off
            // overlay, loses bg2 and fades to alpha 0.5.
            if (mSignList.Contains(m_signinday + "-" + 0))
            {
                foreach (signin item in mSigninlis)
                {
                    if (int.Parse(item.root.gameObject.name) == m_signinday)
                    {
                        item.root.transform.FindChild("content/" + 0 + "/off").gameObject.SetActive(true);
                        item.root.transform.FindChild("content/" + 0 + "/on/bg2").gameObject.SetActive(false);
                        item.root.transform.FindChild("content/" + 0 + "/on").GetComponent<UIWidget>().alpha = 0.5f;
                    }
                }
            }
        }
        else
        {
            mSigninlis = new List<signin>();
            int row = 0;
            // Builds the seven day cards in two rows. The x positions are -60, 90, 240 and 390 for
            // days 1–4, then 10, 160 and 310 for days 5–7. The first row sits at y 157. After i
            // reaches 4, row becomes 1 and the second row sits at y -16.
            for (int i = 0; i < 7; i++)
            {
                signnum++;
                if (i == 4)
                {
                    row += 1;
                }
                float x = 0;
                if (i < 4)
                {
                    x = -60 + i * 150;
                }
                else
                {
                    x = 10 + (i - 4) * 150;
                }

                float y = 157;
                if (row == 0)
                {
                    y = 157;
                }
                else
                {
                    y = row * -16;
                }
                Vector3 position = new Vector3(x, y, 8);
                // Each card is placed under the scroll view at z 8, scaled to 0.96, cloned from
                // the mSigninLi template, and given an index equal to its day.
                DragItemData it = new DragItemData();
                it.parent = mScrollView.transform;
                it.position = position;
                it.scale = new Vector3(0.96f, 0.96f, 0.96f);

                it.root = mSigninLi;
                it.index = signnum;
                // GetShowItem is called on each card before it is added, so the list holds cards
                // in day order.
                signin data = signin.CreateSigin(signnum, it);
                data.GetShowItem();
                mSigninlis.Add(data);
            }
        }

    }
    /// <summary>
    /// Handler for Event_RepariSignin. It does nothing when the continue count is 0; otherwise it
    /// asks all seven cards to dim, with SetOneSigninOff's own checks deciding, and then grants
    /// every missing key.
    /// </summary>
    private void RepariSignin(System.Object obj)
    {
        if (ServiceManager.ServiceScene.GetMainRole().GetContinueSign() == 0)
        {
            return;
        }
        for (int i = 0; i < 7; i++)
        {
            msiginli = mSigninlis[i];
            msiginli.SetOneSigninOff(0);
        }
        // The outer loop runs over columns 0 and 1, and the inner loop over days 1 to m_signinday.
        // For example, with m_signinday 3 and claimed keys "1-0" and "2-0", it grants "3-0", then
        // "1-1", "2-1" and "3-1". When m_signinday is 0, nothing is granted.
        for (int j = 0; j <= 1; j++)
         {
             for (int i = 1; i <= m_signinday; i++)
             {
                 if (!mSignList.Contains(i + "-" + j))
                 {
                     // The key is added before the grant, so it is never granted twice within this
                     // call.
                     mSignList.Add(i + "-" + j);
                     mBtn.GetComponent<UISprite>().color = new Color32(0, 0, 0, 255);
                     mBtn.GetComponent<BoxCollider>().enabled = false;



                     SignData Sign = ConfigManager.Instance.SignConfigClass.GetSignData(i + "-" + j);
                     string name = string.Empty;
                     int num;
                     // Code 1 adds gold and is labelled with the "diamond" text, and code 2 adds
                     // coin and is labelled "gold". Code 4000007 grants one occ and 3000016 one
                     // hero, both counted as 1, and any other code is granted through the items
                     // config with Sign.num.
                     if (Sign.item == 1)
                     {
                         ServiceManager.ServiceScene.GetMainRole().AddGold(Sign.num);
                         name = TextItemManager.getInstance().GetText("diamond");
                         num = Sign.num;
                         
                     }
                     else if (Sign.item == 2)
                     {
                         ServiceManager.ServiceScene.GetMainRole().AddCoin(Sign.num);
                         name = TextItemManager.getInstance().GetText("gold");
                         num = Sign.num;
                     }
                     else if (Sign.item == 4000007)
                     {
                         OccData data = ConfigManager.Instance.OccConfigClass.GetOccData(Sign.item);
                         ServiceManager.AddOcc(data.id);

                         name = data.name;
                         num = 1;
                     
                     }
                     else if (Sign.item == 3000016)
                     {
                         HeroData herodata = ConfigManager.Instance.HeroConfigClass.GetHeroData(Sign.item);
                         ServiceManager.AddNPC(herodata.id);

                         name = herodata.name;
                         num = 1;
                     }
                     else
                     {

                         ItemsData itemdata = ConfigManager.Instance.ItemsConfigClass.GetItemData(Sign.item);
                         ServiceManager.AddItem(itemdata.id, Sign.num);
                         name = itemdata.name;
                         num = Sign.num;
                     }
                     string hint = TextItemManager.getInstance().GetText("lottery_hint_get_hint");
                     // The reward name and count are joined as name*num, for example a count of 5
                     // gives "name*5", and formatted into the hint text.
                     hint = string.Format(hint, name + "*" + num);

                     // Column 0 hints appear at once and column 1 hints after 0.6 seconds.
                     MsgHintController.getInstance().DelayHint(hint, 0.6f*j);
                 }
             }
         }
        // Runs after the loops whether or not any key was added.
        ServiceManager.UpdateUserSign();
    }

    /// <summary>
    /// The button is disabled and isSignin set first, because SetOneSigninOff in the loop below
    /// only dims cards while isSignin is true.
    /// </summary>
    private void ToSignIn()
    {
        mBtn.GetComponent<UISprite>().color = new Color32(0, 0, 0, 255);
        mBtn.GetComponent<BoxCollider>().enabled = false;
        SigninController.getInstance().isSignin = true;
        // Covers days 1 to m_signinday, but a card dims only if its day is at most the m_Day it
        // cached when created. For example, with an old count of 2 and m_signinday 3, days 1 and 2
        // dim here and day 3 is dimmed by the final SignItem call.
        for (int i = 0; i < m_signinday; i++)
        {
            msiginli = mSigninlis[i];
            msiginli.SetOneSigninOff(0);
        }
        Debug.Log(m_signinday);

        // The guard means one day's key is granted at most once.
        if (!mSignList.Contains(m_signinday + "-" + 0))
        {
            mSignList.Add(m_signinday + "-" + 0);
            ServiceManager.ServiceScene.GetMainRole().MarkSign(m_signinday + "-" + 0);
            // The continue count becomes the day just claimed.
            ServiceManager.ServiceScene.GetMainRole().SetContinueSign(m_signinday);
            mBtn.GetComponent<UISprite>().color = new Color32(0, 0, 0, 255);
            mBtn.GetComponent<BoxCollider>().enabled = false;



            SignData Sign = ConfigManager.Instance.SignConfigClass.GetSignData(m_signinday + "-" + 0);
            string name = string.Empty;
            int num;
            if (Sign.item == 1)
            {
                ServiceManager.ServiceScene.GetMainRole().AddGold(Sign.num);
                name = TextItemManager.getInstance().GetText("diamond");
                num = Sign.num;
            }
            else if (Sign.item == 2)
            {
                ServiceManager.ServiceScene.GetMainRole().AddCoin(Sign.num);
                name = TextItemManager.getInstance().GetText("gold");
                num = Sign.num;
            }
            else if (Sign.item == 4000007)
            {
                OccData data = ConfigManager.Instance.OccConfigClass.GetOccData(Sign.item);
                ServiceManager.AddOcc(data.id);

                name = data.name;
                num = 1;
            }
            else if (Sign.item == 3000016)
            {
                HeroData herodata = ConfigManager.Instance.HeroConfigClass.GetHeroData(Sign.item);
                ServiceManager.AddNPC(herodata.id);

                name = herodata.name;
                num = 1;
            }
            else
            {

                ItemsData itemdata = ConfigManager.Instance.ItemsConfigClass.GetItemData(Sign.item);
                ServiceManager.AddItem(itemdata.id, Sign.num);
                name = itemdata.name;
                num = Sign.num;
            }
            // Passes the icon of the claimed card and the text "name*num" to SignMono, which
            // formats the hint when it plays; RepariSignin instead shows its hints directly.
            ShowEffect(mSigninlis[m_signinday - 1].root.transform.FindChild("content/0/on/icon").GetComponent<AsynTexture>(), name + "*" + num);
        }
        // Runs whether or not the key was new.
        ServiceManager.UpdateUserSign();
        // Calls SignItem a second time. This marks the claimed card, as described in SignItem.
        SignItem();
    }

    /// <summary>
    /// Assigning onClick replaces any handler already on each widget. The dispatcher listener added
    /// here is removed in RemoveListener, which Destroy calls.
    /// </summary>
    private void RisEventListener()
    {
        UIEventListener.Get(mBtn).onClick = BuyCommon;
        UIEventListener.Get(mVipBtn).onClick = BuyVip;
        UIEventListener.Get(mCloseBtn).onClick = OnClickClose;
        UIEventListener.Get(kuang).onClick = Title;

        IClientEventManager.ClientDispatcher.AddEventListener("Event_RepariSignin", RepariSignin);
    }

    private void RemoveListener()
    {
        UIEventListener.Get(mCloseBtn).onClick = null;
        UIEventListener.Get(kuang).onClick = null;
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_RepariSignin", RepariSignin);
    }
    /// <summary>
    /// Opens the detail view for the final reward msign. Codes 1 and 2 pass the amount with types 3
    /// and 2, while the other codes pass an id. Items of type 2 open the equipment detail with type
    /// 4, and any other item opens the prop detail with type 1.
    /// </summary>
    private void Title(GameObject go)
    {

        SignData Sign = ConfigManager.Instance.SignConfigClass.GetSignData(msign);
        if (Sign.item == 1)
        {
            PropDetailController.getInstance().SetType(3);
            PropDetailController.getInstance().SetData(Sign.num);
            PropDetailController.getInstance().InitUi();
        }
        else if (Sign.item == 2)
        {
            PropDetailController.getInstance().SetType(2);
            PropDetailController.getInstance().SetData(Sign.num);
            PropDetailController.getInstance().InitUi();
        }
        else if (Sign.item == 4000007)
        {
            PropDetailController.getInstance().SetType(4);
            PropDetailController.getInstance().SetData(Sign.item);
            PropDetailController.getInstance().InitUi();
        }
        else if (Sign.item == 3000016)
        {
            HeroDetailController.getInstance().SetType(4);
            HeroDetailController.getInstance().SetData(Sign.item);
            HeroDetailController.getInstance().InitUi();
        }
        else
        {
            ItemsData itemdata = ConfigManager.Instance.ItemsConfigClass.GetItemData(Sign.item);
            if (itemdata.type == 2)
            {
                EquitmentDetailController.getInstance().SetType(4);
                EquitmentDetailController.getInstance().SetData(itemdata.id);
                EquitmentDetailController.getInstance().InitUi();
            }
            else
            {
                PropDetailController.getInstance().SetType(1);
                PropDetailController.getInstance().SetData(itemdata.id);
                PropDetailController.getInstance().InitUi();
            }
        }
    }
    private void OnClickClose(GameObject go)
    {
        UIManager.CloseUI("force/ui/signinui/signinuinew");
    }

    /// <summary>
    /// mSignMono is nulled after UnReg, so a second Destroy skips the unregistering.
    /// </summary>
    public override void Destroy()
    {
        base.Destroy();
        RemoveListener();
        if (mSignMono != null)
        {
            SceneScriptManager.UnReg(mSignMono);
            mSignMono = null;
        }
        
    }
}

/// <summary>
/// A first-in, first-out queue of texture and hint-name pairs, played one at a time on a
/// half-second timer.
/// </summary>
public class SignMono : IMonoBase
{
    ParticleSystem mPs;
    List<string> mNameList;
    List<AsynTexture> mTargetTextureList;
    /// <summary>
    /// Becomes true on the first Add and is not reset in this class.
    /// </summary>
    bool mPlay = false;
    /// <summary>
    /// Accumulates frame time toward mTime; it is reset to 0 each time the interval passes.
    /// </summary>
    float mTimeIndex = 0f;
    float mTime = 0.5f;

    public SignMono()
    {

    }

    /// <summary>
    /// Stores the effect system and restarts the timer.
    /// </summary>
    public void Init(ParticleSystem ps)
    {
        mPs = ps;
        mTimeIndex = 0f;
    }

    /// <summary>
    /// Creates the lists lazily. Both are appended together so that their indexes stay aligned,
    /// which Update relies on when it takes index 0 from each.
    /// </summary>
    public void Add(AsynTexture t, string name)
    {
        if (mTargetTextureList == null)
        {
            mTargetTextureList = new List<AsynTexture>();
        }           
        if (mNameList == null)
        {
            mNameList = new List<string>();
        }
        mPlay = true;
        mTargetTextureList.Add(t);
        mNameList.Add(name);
    }

    public override void Update()
    {
        base.Update();
        if (!mPlay)
        {
            return;
        }
        // The timer keeps running while the queue is empty. An entry added when the timer is at
        // 0.4 can therefore play as soon as the next frame pushes it past 0.5.
        mTimeIndex += Time.deltaTime;
        if (mTimeIndex > mTime)
        {
            mTimeIndex = 0f;
            if (mTargetTextureList.Count > 0)
            {
                AsynTexture t = mTargetTextureList[0];
                string name = mNameList[0];
                mNameList.RemoveAt(0);
                mTargetTextureList.RemoveAt(0);
                // The effect object is activated before its texture is swapped and it is played.
                mPs.gameObject.SetActive(true);             
                // The queued card icon becomes the _MainTex of the effect renderer's material.
                mPs.GetComponent<Renderer>().material.SetTexture("_MainTex",t.GetTexture());


                string hint = TextItemManager.getInstance().GetText("lottery_hint_get_hint");
                hint = string.Format(hint, name);
                MsgHintController.getInstance().Hint(hint);
                mPs.Play();
                // Child particle systems are started one by one, and children without a
                // ParticleSystem are skipped.
                for (int i = 0; i < mPs.transform.childCount; i++)
                {
                    ParticleSystem ps = mPs.transform.GetChild(i).GetComponent<ParticleSystem>();
                    if (ps != null)
                    {
                        ps.Play();
                    }
                }
            }
        }
    }

    /// <summary>
    /// After the base cleanup, it drops the texture queue and the effect reference.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        this.mTargetTextureList = null;
        mPs = null;
    }
}

/// <summary>
/// One day card built from the template. It shows the day label, reward icon, quality frame, count
/// and stars, dims claimed columns, and opens reward details when a column is clicked.
/// </summary>
public class signin : UIDragItem
{

    /// <summary>
    /// Day number from 1 to 7, from UISignin's build loop; it forms the "data-column" keys.
    /// </summary>
    private int data;
    private int vip;
    private Transform mVip;
    private AsynTexture mIcon;
    private UISprite mFrame;
    private UISprite mFramebg;
    private UILabel mNum;
    private UILabel mDay;
    private List<string> mSignList;
    SignData signdata;
    ItemsData itemdata;
    HeroData herodata;
    string sign;
    int mTemp;
    private string mFirstWeek;
    private int mfirstweek;

    private string mCurrWeek;
    private int mcurrweek;

    private string mTitle;

    /// <summary>
    /// Continue count read once in OnInit; SetOneSigninOff compares the card's day against it.
    /// </summary>
    int m_Day = 0;
    Transform mStars;

    private int quality;
    /// <summary>
    /// The day is assigned before CreatDragItem is called, so anything that call reaches already
    /// sees it.
    /// </summary>
    public static signin CreateSigin(int _data, DragItemData _root)
    {
        signin data = new signin();
        data.data = _data;
        data.CreatDragItem(_root);
        return data;
    }

    /// <summary>
    /// Runs the base setup before OnInit.
    /// </summary>
    public override void Init()
    {
        base.Init();
        OnInit();
    }

    private void OnInit()
    {
        mVip = eg.FindChild("content");
        mDay = eg.FindChild("content/0/on/num 1").GetComponent<UILabel>();
        mTemp = 1;
        mSignList = new List<string>();
        // The label is built from the day, so day 3 gives "第3天".
        mDay.text = "第" + data + "天";
        // Column 0 reward key for this day, for example "3-0".
        sign = data + "-" + 0;
        signdata = ConfigManager.Instance.SignConfigClass.GetSignData(sign);
        mIcon = eg.FindChild("content/" + 0 + "/on/icon").GetComponent<AsynTexture>();
        mFrame = eg.FindChild("content/" + 0 + "/on/kuang").GetComponent<UISprite>();
        mFramebg = eg.FindChild("content/" + 0 + "/on/kuangbg").GetComponent<UISprite>();

        // Gold and coin rewards use fixed icon paths and quality 3 frames, while the quality field
        // is set to 2.
        if (signdata.item == 1)
        {
            string iconName = "force/icons/item/gold";
            mIcon.SetData(iconName, Vector3.one);
            mFrame.spriteName = LHelp.GetFrameSpriteNameByQuality(3);
            mFramebg.spriteName = LHelp.GetFrameBackSpriteNameByQuality(3);
            quality = 2;
        }
        else if (signdata.item == 2)
        {
            string iconName = "force/icons/item/coin";
            mIcon.SetData(iconName, Vector3.one);
            mFrame.spriteName = LHelp.GetFrameSpriteNameByQuality(3);
            mFramebg.spriteName = LHelp.GetFrameBackSpriteNameByQuality(3);
            quality = 2;
        }
        else if (signdata.item == 4000007)
        {
            OccData data = ConfigManager.Instance.OccConfigClass.GetOccData(signdata.item);
            mIcon.SetData(data.icon, Vector3.one);
            quality = data.quality;
            mFrame.spriteName = LHelp.GetFrameSpriteNameByQuality(quality);
            mFramebg.spriteName = LHelp.GetFrameBackSpriteNameByQuality(quality);

        }
        else if (signdata.item == 3000016)
        {
            // herodata is kept here because the star loop reads it for hero rewards.
            herodata = ConfigManager.Instance.HeroConfigClass.GetHeroData(signdata.item);
            mIcon.SetData(herodata.icon, Vector3.one);
            quality = herodata.quality;

            mFrame.spriteName = LHelp.GetFrameSpriteNameByQuality(quality);
            mFramebg.spriteName = LHelp.GetFrameBackSpriteNameByQuality(quality);
        }
        else
        {

            itemdata = ConfigManager.Instance.ItemsConfigClass.GetItemData(signdata.item);
            mIcon.SetData(itemdata.icon, Vector3.one);
            quality = itemdata.quality;
            mFrame.spriteName = LHelp.GetFrameSpriteNameByQuality(quality);
            mFramebg.spriteName = LHelp.GetFrameBackSpriteNameByQuality(quality);
        }
        mNum = eg.FindChild("content/" + 0 + "/on/num").GetComponent<UILabel>();
        mNum.text = signdata.num + "";
        mSignList = ServiceManager.ServiceScene.GetMainRole().GetSign();
        // Checks columns 0 to 6 against the claimed keys. For example, a claimed "3-1" shows the
        // off overlay and fades column 1 of card 3.
        for (int i = 0; i < 7; i++)
        {

            if (mSignList.Contains(data + "-" + i))
            {
                mVip.FindChild(i + "/off").gameObject.SetActive(true);
                mVip.FindChild(i + "/on").GetComponent<UIWidget>().alpha = 0.5f;
            }
            // mStars always refers to the column 0 stars.
            mStars = mVip.FindChild("" + 0 + "/on/stars").transform;
        }
        // Star children are named "1" up to the child count. With quality 3 and five stars, stars
        // 1 to 3 turn on and stars 4 and 5 turn off.
        for (int i = 1; i <= mStars.transform.childCount; i++)
        {
            // Gold and coin leave the stars as they are. The 4000007 case also leaves them,
            // because itemdata is only set for plain items. Items 4001 and 4003 are excluded.
            if (signdata.item == 1 || signdata.item == 2)
            {
                if (quality == 2)
                {

                }
            }
            else if (signdata.item == 3000016)
            {
                if (quality == herodata.quality)
                {
                    if (quality >= i)
                    {
                        mStars.FindChild(i.ToString()).gameObject.SetActive(true);
                    }
                    else
                    {
                        mStars.FindChild(i.ToString()).gameObject.SetActive(false);
                    }
                }
            }
            else if(itemdata != null && itemdata.id != 4001 && itemdata.id != 4003)
            {
                if (quality == itemdata.quality)
                {
                    if (itemdata.quality >= i)
                    {
                        mStars.FindChild(i.ToString()).gameObject.SetActive(true);
                    }
                    else
                    {
                        mStars.FindChild(i.ToString()).gameObject.SetActive(false);
                    }

                }
            }
        }

        // Both values are cached once, so a later SetContinueSign does not change m_Day for this
        // card.
        vip = ServiceManager.ServiceScene.GetMainRole().GetVip();
        m_Day = ServiceManager.ServiceScene.GetMainRole().GetContinueSign();
        RisEvemtListener();

    }

    /// <summary>
    /// Loops over columns 0 to _vip but acts only on column 0. It dims the card and hides its bg2
    /// highlight only when isSignin is true and the card's day is at most m_Day; with m_Day 2, days
    /// 1 and 2 dim and day 3 stays.
    /// </summary>
    public void SetOneSigninOff(int _vip)
    {
        for (int i = 0; i <= _vip; i++)
        {
            if (i == 0 && SigninController.getInstance().isSignin && int.Parse(eg.name) <= m_Day)
            {
                mVip.FindChild(i + "/off").gameObject.SetActive(true);
                mVip.FindChild(i + "/on").GetComponent<UIWidget>().alpha = 0.5f;
                mVip.FindChild(i + "/on/bg2").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Each column's "diceng" widget opens the detail view for that column's reward.
    /// </summary>
    private void RisEvemtListener()
    {
        UIEventListener.Get(eg.FindChild("content/0/on/diceng").gameObject).onClick = OpenTitle0;
        UIEventListener.Get(eg.FindChild("content/1/on/diceng").gameObject).onClick = OpenTitle1;
        UIEventListener.Get(eg.FindChild("content/2/on/diceng").gameObject).onClick = OpenTitle2;
        UIEventListener.Get(eg.FindChild("content/3/on/diceng").gameObject).onClick = OpenTitle3;
        UIEventListener.Get(eg.FindChild("content/4/on/diceng").gameObject).onClick = OpenTitle4;
        UIEventListener.Get(eg.FindChild("content/5/on/diceng").gameObject).onClick = OpenTitle5;
        UIEventListener.Get(eg.FindChild("content/6/on/diceng").gameObject).onClick = OpenTitle6;
    }

    private void RemoveListener()
    {
        UIEventListener.Get(eg.FindChild("0/deceng").gameObject).onClick = null;
        UIEventListener.Get(eg.FindChild("1/deceng").gameObject).onClick = null;
        UIEventListener.Get(eg.FindChild("2/deceng").gameObject).onClick = null;
        UIEventListener.Get(eg.FindChild("3/deceng").gameObject).onClick = null;
        UIEventListener.Get(eg.FindChild("4/deceng").gameObject).onClick = null;
        UIEventListener.Get(eg.FindChild("5/deceng").gameObject).onClick = null;
        UIEventListener.Get(eg.FindChild("6/deceng").gameObject).onClick = null;
    }
    /// <summary>
    /// Sets the column key; clicking column 2 on card 5 gives "5-2".
    /// </summary>
    private void OpenTitle0(GameObject go)
    {
        mTitle = data + "-" + 0;
        Title();
    }
    private void OpenTitle1(GameObject go)
    {
        mTitle = data + "-" + 1;
        Title();
    }
    private void OpenTitle2(GameObject go)
    {
        mTitle = data + "-" + 2;
        Title();
    }
    private void OpenTitle3(GameObject go)
    {
        mTitle = data + "-" + 3;
        Title();
    }
    private void OpenTitle4(GameObject go)
    {
        mTitle = data + "-" + 4;
        Title();
    }
    private void OpenTitle5(GameObject go)
    {
        mTitle = data + "-" + 5;
        Title();
    }
    private void OpenTitle6(GameObject go)
    {
        mTitle = data + "-" + 6;
        Title();
    }
    /// <summary>
    /// Uses the same item-code dispatch as UISignin.Title, applied to the clicked key in mTitle.
    /// </summary>
    private void Title()
    {
        SignData Sign = ConfigManager.Instance.SignConfigClass.GetSignData(mTitle);
        if (Sign.item == 1)
        {
            PropDetailController.getInstance().SetType(3);
            PropDetailController.getInstance().SetData(Sign.num);
            PropDetailController.getInstance().InitUi();
        }
        else if (Sign.item == 2)
        {
            PropDetailController.getInstance().SetType(2);
            PropDetailController.getInstance().SetData(Sign.num);
            PropDetailController.getInstance().InitUi();
        }
        else if (Sign.item == 4000007)
        {
            PropDetailController.getInstance().SetType(4);
            PropDetailController.getInstance().SetData(Sign.item);
            PropDetailController.getInstance().InitUi();
        }
        else if (Sign.item == 3000016)
        {
            HeroDetailController.getInstance().SetType(4);
            HeroDetailController.getInstance().SetData(Sign.item);
            HeroDetailController.getInstance().InitUi();
        }
        else
        {
            ItemsData itemdata = ConfigManager.Instance.ItemsConfigClass.GetItemData(Sign.item);
            if (itemdata.type == 2)
            {
                EquitmentDetailController.getInstance().SetType(4);
                EquitmentDetailController.getInstance().SetData(itemdata.id);
                EquitmentDetailController.getInstance().InitUi();
            }
            else
            {
                PropDetailController.getInstance().SetType(1);
                PropDetailController.getInstance().SetData(itemdata.id);
                PropDetailController.getInstance().InitUi();
            }
        }
    }
}
