/*
 * Scene-transition screen script. It shows a progress bar or a purchase picture while a loader
 * prepares the next scene, then switches scenes. Awake instantiates the progress bar prefab,
 * loading it first through a resource task and completion event when it is not cached. Update
 * picks a loader from the next scene name, drives it until LoadComplete and, once at least
 * mLoadingTime seconds of unpaused time have passed, starts the async scene load and unregisters
 * itself. In picture mode a click starts a payment that pauses the timers, and a matching pay
 * callback grants the charge rewards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LoadingWatch : IMonoBase
{
	/// <summary>
	/// Set through SetNextLoadingSceneName before the first Update; "Main", "Login" or any name
	/// containing "Fight" selects the loader.
	/// </summary>
	private string mNextLoadingSceneName = string.Empty;

	private ILoadingBase mLoadBase;

    /// <summary>
    /// Minimum seconds the screen stays up: even when the loader finishes earlier, Update waits
    /// until mLoadingIndex reaches this value.
    /// </summary>
    private float mLoadingTime = 3f;
	private float mLoadingIndex;
    private float mMaxProgress = 1f;
	private float mCurrentProgress;

    private UILabel mTips;
    public void SetNextLoadingSceneName(string name)
    {
        this.mNextLoadingSceneName = name;
    }
		
	/// <summary>
	/// If the progress bar prefab is already cached, the screen is built now; otherwise Preload
	/// fetches it and Init runs from the completion event.
	/// </summary>
	public override void Awake ()
	{
		base.Awake ();
		mLoadingIndex = 0f;
        string abName = ComTool.GetABNameByPath("force/ui/progressbarui/progressbarui");
        UnityEngine.Object res = IResManager.Instance.GetRes("force/ui/progressbarui/progressbarui", abName);
        if (res == null)
        {
            Preload();
        }
        else
        {
            Init();
        }
    }

    
    /// <summary>
    /// Runs once when the preload task finishes. It builds the screen, then removes itself so a
    /// later event with the same name does not build a second copy.
    /// </summary>
    private void OnLoadingPreLoadComplete(object cea)
    {
        Init();
        Debug.Log("已走此方法");
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_LoadingWatchLoadComplete", OnLoadingPreLoadComplete);
    }
    //预加载
    private void Preload()
    {
        List<string> pathList = new List<string>();

        pathList.Add("force/ui/progressbarui/progressbarui");

        // The listener is added before the task is queued so the completion event cannot fire
        // before anyone is listening.
        IClientEventManager.ClientDispatcher.AddEventListener("Event_LoadingWatchLoadComplete", OnLoadingPreLoadComplete);

        IResManager.Instance.AddResTask(pathList, "Event_LoadingWatchLoadComplete");
    }

    private bool isPause;
    private UISlider mSlider;

    /// <summary>
    /// Candidate names for the loading picture; Init picks one at random, and GetGigtId and
    /// OnPictureClick key their lookups by these same names.
    /// </summary>
    private string[] loadingPicture = new string[] { "loadingpicture", "loadingpicture1", "loadingpicture2", "loadingpicture3", "loadingpicture4", "loadingpicture5" };
    private string pictureName = string.Empty;

    /// <summary>
    /// List taken from ServiceManager at Init; when it contains the id mapped from the chosen
    /// picture, the plain progress bar is shown instead of that picture.
    /// </summary>
    private List<string> astrictshop;
    private string mPayCode = string.Empty;
    private int mChargeId;
    private ChargeData chargeData;
    /// <summary>
    /// Countdown shown on the picture in whole seconds; Update lowers it by one for each unpaused
    /// second until it reaches 0.
    /// </summary>
    private float mShowTime = 3f;
    private UILabel mTime;
    private float mLoadingTimer;
    private UISprite mTimeBg;

    private void Init()
    {
        // Random.Range with int arguments excludes the upper bound, so the index stays within 0 to
        // 5.
        int index = UnityEngine.Random.Range(0, loadingPicture.Length);
        pictureName = loadingPicture[index];
        astrictshop = ServiceManager.astrictshopList;

        Transform t = GameObjectTool.Find("UI Root").GetComponent<Transform>();
        string abName2 = ComTool.GetABNameByPath("force/ui/progressbarui/progressbarui");
        UnityEngine.Object txt = IResManager.Instance.GetRes("force/ui/progressbarui/progressbarui", abName2);
        GameObject gRes = GameObjectTool.Instantiate(txt);
        gRes.name = "progressbarui";
        gRes.transform.parent = t;
        gRes.transform.localPosition = Vector3.zero;
        gRes.transform.localScale = Vector3.one;

        // The plain tips-and-slider layout is used outside PvE, when the loading window setting is
        // "0", or when the chosen picture's id is in astrictshop. Otherwise the purchase picture
        // layout is shown.
        if (!FightManager.GetInstance().GetPve() || GameConfig.GetLoadingWindow() == "0" || (astrictshop != null && astrictshop.Contains(GetGigtId(pictureName))))
        {
            mTips = gRes.transform.FindChild("content/CB/Label").GetComponent<UILabel>();
            mTips.gameObject.SetActive(true);
            gRes.transform.FindChild("content/CC/Panel").gameObject.SetActive(true);
            mSlider = gRes.transform.FindChild("content/CC/Panel/Progress Bar").GetComponent<UISlider>();
            mTips.text = TextItemManager.getInstance().GetRandomTips();
        }
        else
        {
            gRes.transform.FindChild("content/CC/LoadingPicture").gameObject.SetActive(true);
            UITexture pictureTexture = gRes.transform.FindChild("content/CC/LoadingPicture/Texture").GetComponent<UITexture>();
            Texture tex = Resources.Load("force/icons/loadingpicture/" + pictureName, typeof(Texture)) as Texture;
            pictureTexture.mainTexture = tex;
            mTime = gRes.transform.FindChild("content/CC/LoadingPicture/time").GetComponent<UILabel>();
            mTime.text = mShowTime + "s";
            mTimeBg = gRes.transform.FindChild("content/CC/LoadingPicture/timebg").GetComponent<UISprite>();
            UISprite btn = gRes.transform.FindChild("content/CC/LoadingPicture/btn").GetComponent<UISprite>();
            UILabel getLabel = gRes.transform.FindChild("content/CC/LoadingPicture/getlabel").GetComponent<UILabel>();
            UILabel skip = gRes.transform.FindChild("content/CC/LoadingPicture/Label").GetComponent<UILabel>();

            // The pack setting chooses the button style: "0" keeps a small green button, while "1"
            // clears the sprite and widens the collider to 650 by 366 so most of the picture takes
            // the click. Any other value leaves the prefab's defaults.
            if (GameConfig.GetPack() == "0")
            {
                skip.text = "关闭";
                getLabel.text = "立刻购买";
                btn.spriteName = "greenbtn";
                btn.transform.GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
                btn.transform.GetComponent<BoxCollider>().size = new Vector3(124, 46, 0);
            }
            else if (GameConfig.GetPack() == "1")
            {
                skip.text = "跳过";
                getLabel.text = "点击屏幕  立刻购买";
                btn.spriteName = string.Empty;
                btn.transform.GetComponent<BoxCollider>().center = new Vector3(0, 140, 0);
                btn.transform.GetComponent<BoxCollider>().size = new Vector3(650, 366, 0);
            }

            UIEventListener.Get(btn.gameObject).onClick = OnPictureClick;

            // Only this layout listens for payment results, since only it offers a purchase.
            IClientEventManager.ClientDispatcher.AddEventListener("Event_PayCallBack", OnPayCallBack);
        }
    }

    /// <summary>
    /// Maps each picture name to the id string that OnPictureClick stores as mChargeId for it; a
    /// name not in loadingPicture gives an empty string.
    /// </summary>
    private string GetGigtId(string pic)
    {
        if (pic == loadingPicture[0])
        {
            return "1029";
        }
        else if (pic == loadingPicture[1])
        {
            return "3001";
        }
        else if (pic == loadingPicture[2])
        {
            return "1025";
        }
        else if (pic == loadingPicture[3])
        {
            return "3002";
        }
        else if (pic == loadingPicture[4])
        {
            return "3003";
        }
        else if (pic == loadingPicture[5])
        {
            return "3004";
        }
        return string.Empty;
    }

    /// <summary>
    /// Pauses both the minimum-time counter and the countdown while a payment is in progress,
    /// records the pay code and charge id for the clicked picture, starts the payment and counts a
    /// show event for that picture.
    /// </summary>
    private void OnPictureClick(GameObject go)
    {
        UnityEngine.Debug.Log("game is paused....");
        isPause = true;
        switch (pictureName)
        {
            case "loadingpicture":
                mPayCode = "Suit_Charge1";
                mChargeId = 1029;
                DXIGame.Pay(mPayCode);
                DCEvent.onEventCount("loadingpicture_show", 1);
                break;
            case "loadingpicture1":
                mPayCode = "VIP_1";
                mChargeId = 3001;
                DXIGame.Pay(mPayCode);
                DCEvent.onEventCount("loadingpicture1_show", 1);
                break;
            case "loadingpicture2":
                mPayCode = "Suit_Charge";
                mChargeId = 1025;
                DXIGame.Pay(mPayCode);
                DCEvent.onEventCount("loadingpicture2_show", 1);
                break;
            case "loadingpicture3":
                mPayCode = "VIP_2";
                mChargeId = 3002;
                DXIGame.Pay(mPayCode);
                DCEvent.onEventCount("loadingpicture3_show", 1);
                break;
            case "loadingpicture4":
                mPayCode = "VIP_3";
                mChargeId = 3003;
                DXIGame.Pay(mPayCode);
                DCEvent.onEventCount("loadingpicture4_show", 1);
                break;
            case "loadingpicture5":
                mPayCode = "VIP_4";
                mChargeId = 3004;
                DXIGame.Pay(mPayCode);
                DCEvent.onEventCount("loadingpicture5_show", 1);
                break;
        }
    }

    public override void Start()
    {
        base.Start();
    }
    /// <summary>
    /// The pay result is passed as a string and compared with the pay code saved at click time; a
    /// different code only unpauses without granting anything.
    /// </summary>
    private void OnPayCallBack(object obj)
    {
        isPause = false;

        string payCode = (string)obj;

        if (IAPPropID.IDContrains(mPayCode, payCode))
        {
            // GetGift must run first because it loads chargeData, which the next line reads for
            // the id.
            GetGift();
            ServiceManager.ServiceScene.GetMainRole().SetAstrictshop(chargeData.id + "");
            if (mPayCode == "Suit_Charge1")
            {
                DCEvent.onEvent("loadingpicture_buy");
                CSharpRoot.Instance.SendEventNew(UmEventDefine.loadingpicture_buy);
            }
            if (mPayCode == "Suit_Charge")
            {
                DCEvent.onEvent("loadingpicture2_buy");
                CSharpRoot.Instance.SendEventNew(UmEventDefine.loadingpicture2_buy);
            }
            if (mPayCode == "VIP_1")
            {
                DCEvent.onEvent("loadingpicture1_buy");
                CSharpRoot.Instance.SendEventNew(UmEventDefine.loadingpicture1_buy);
            }
            if (mPayCode == "VIP_2")
            {
                DCEvent.onEvent("loadingpicturevip2_buy");
                CSharpRoot.Instance.SendEventNew(UmEventDefine.loadingpicturevip2_buy);
            }
            if (mPayCode == "VIP_3")
            {
                DCEvent.onEvent("loadingpicturevip3_buy");
                CSharpRoot.Instance.SendEventNew(UmEventDefine.loadingpicturevip3_buy);
            }
            if (mPayCode == "VIP_4")
            {
                DCEvent.onEvent("loadingpicturevip4_buy");
                CSharpRoot.Instance.SendEventNew(UmEventDefine.loadingpicturevip4_buy);
            }
            isPause = false;
        }
    }

    /// <summary>
    /// Reads the charge's item list as "type,id,num" entries joined by ';'. For example,
    /// "2,0,100;3,5,2" grants 100 coins and two of item 5. Type 1 adds gold, 2 coins, 3 items and 4
    /// an NPC; any other type grants nothing but still shows a hint with empty text. Entries with
    /// fewer than three fields or with non-numeric text throw from the indexing or from int.Parse.
    /// </summary>
    private void GetGift()
    {
        chargeData = ConfigManager.Instance.ChargeConfigClass.GetChargeData(mChargeId);

        List<CarbonReward> rewardList = new List<CarbonReward>();
        string ittems = chargeData.items;
        string[] needitems = ittems.Split(';');
        foreach (string s in needitems)
        {
            CarbonReward rew = new CarbonReward();
            string[] itemarr = s.Split(',');
            rew.type = int.Parse(itemarr[0]);
            rew.id = int.Parse(itemarr[1]);
            rew.num = int.Parse(itemarr[2]);
            rewardList.Add(rew);
        }
        int count = rewardList.Count;
        for (int i = 0; i < count; i++)
        {
            CarbonReward rew = rewardList[i];
            string rewInfo = string.Empty;
            if (rew.type == 2)
            {
                ServiceManager.AddCoin(rew.num);
                CSharpRoot.Instance.BonusCoin(rew.num);
                rewInfo = string.Format(TextItemManager.getInstance().GetText("coin_formation"), rew.num);
            }
            else if (rew.type == 1)
            {
                ServiceManager.AddGold(rew.num);
                CSharpRoot.Instance.BonusDiamond(rew.num);
                rewInfo = string.Format(TextItemManager.getInstance().GetText("gold_formation"), rew.num);
            }
            else if (rew.type == 3)
            {
                ServiceManager.AddItem(rew.id, rew.num);
                ItemsData item = ConfigManager.Instance.ItemsConfigClass.GetItemData(rew.id);
                rewInfo = item.name;
            }
            else if (rew.type == 4)
            {
                ServiceManager.AddNPC(rew.id);
                HeroData item = ConfigManager.Instance.HeroConfigClass.GetHeroData(rew.id);
                rewInfo = item.name;
            }

            string rewDesc = TextItemManager.getInstance().GetText("lottery_hint_get_hint");
            rewDesc = string.Format(rewDesc, rewInfo);
            // Hints are staggered by 0.4 seconds per reward (0, 0.4, 0.8 and so on) so that they
            // appear one after another.
            MsgHintController.getInstance().DelayHint(rewDesc, 0.4f * i);
        }
    }

	public override void Update ()
	{
		base.Update ();
        if (!isPause)
        {
            // Time spent in a payment does not count toward the minimum display time.
            mLoadingIndex += Time.deltaTime;
        }
		// The loader is created on the first Update rather than in Awake, so the scene name only
		// has to be set before the first frame.
		if(this.mLoadBase == null)
		{
			if(this.mNextLoadingSceneName.Contains("Fight"))
			{
				mLoadBase = new LoadingFight();
				mLoadBase.Init();
			}
			else if(this.mNextLoadingSceneName == "Main")
			{
				mLoadBase = new LoadingMain();
				mLoadBase.Init();
			}
            else if(this.mNextLoadingSceneName == "Login")
            {
                mLoadBase = new LoadingLogin();
                mLoadBase.Init();
            }
		}
        // Only after the loader reports completion and the minimum time has passed is the async
        // scene load started and this script unregistered, so the loader stops being driven.
        if(mLoadBase.LoadComplete)
        {
            if(mLoadingIndex>=mLoadingTime)
            {
                if (this.mNextLoadingSceneName.Contains("Fight"))
                {
                    Application.LoadLevelAsync(mNextLoadingSceneName);
                }
                else if (this.mNextLoadingSceneName == "Main")
                {
                    Application.LoadLevelAsync("Main");
                }
                else if (this.mNextLoadingSceneName == "Login")
                {
                    Application.LoadLevelAsync("Login");
                }
                mLoadBase.Destroy();
                mLoadBase = null;
                SceneScriptManager.UnReg(this);
            }
        }
        else
        {
            mLoadBase.OnUpdate();
        }
		

        // The countdown runs only in the same cases where Init chose the picture layout.
        if (FightManager.GetInstance().GetPve() && GameConfig.GetLoadingWindow() == "1")
        {
            if (astrictshop == null || !astrictshop.Contains(GetGigtId(pictureName)))
            {
                if (!isPause)
                {
                    mLoadingTimer += Time.deltaTime;
                }
                // Each full unpaused second lowers the label by one (3s, 2s, 1s, 0s) and resets
                // the timer; at 0 the label stops changing.
                if (mTime != null && mLoadingTimer >= 1f && mShowTime > 0f)
                {
                    mShowTime--;
                    mTime.text = mShowTime + "s";
                    mLoadingTimer = 0f;
                }
                if (mTimeBg != null && !isPause)
                {
                    // Removing a third of the fill per second empties the background ring over the
                    // same three seconds as the label.
                    mTimeBg.fillAmount -= (1f / 3f) * Time.deltaTime;
                }
            }
        }

        if (mSlider != null)
        {
            float amout1 = 0f;
            amout1 += Time.deltaTime;
            if (amout1 >1.5)
            {
                mSlider.value = 1;
                amout1 = 0f;
            }
            else
                mSlider.value += Time.deltaTime; 
        }
	}
    public void SetProgress(float progress)
    {
    }
    private void SetProgress1(float progress)
    {
        mSlider.value =  progress;
    }
    /// <summary>
    /// Removes the payment listener so no callback reaches this script after it is destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_PayCallBack", OnPayCallBack);
    }
}
