/*
 * A purchase popup for a single offer. Init shows an ad, reads the offer type from
 * NotDiamondshopController and picks one of two charge entries for that type at random. It then
 * fills the title, icons, amount and price from that entry. The buy button maps the entry id to a
 * pay id. A matching pay callback credits mINum, as gold for type 1 and as coin otherwise, and
 * closes the popup. The pay listener lives from Init to Destroy.
 */
using UnityEngine;

public class UINotDiamondshop : UIBase {

    private UILabel mNum;
    /// <summary>
    /// The amount from field 2 of the chosen entry. It is both shown and granted.
    /// </summary>
    private int mINum;
    private UILabel mTitlename;
    private UISprite mIcon;
    private UISprite mPic;
    private UILabel mChargeNum;
    /// <summary>
    /// The sale price of the chosen entry, formatted into the "packagecharge" text.
    /// </summary>
    private float mFChargeNum;
    private GameObject mBtn;
    private GameObject mCloseBtn;
    /// <summary>
    /// The offer type from the controller. Type 1 selects entries 1012 and 1020 and credits gold.
    /// Any other value selects entries 1011 and 1017 and credits coin.
    /// </summary>
    private int mType = 1;
    /// <summary>
    /// Both Set methods replace this with the config entry, because Random.Range(0, 2) with int
    /// bounds returns only 0 or 1. ShopBtn reads its id.
    /// </summary>
    private ChargeData mChargeData;
    private GameObject shou;
    private GameObject quan;
    /// <summary>
    /// Holds the parsed type, id and num of the entry. Only num is used afterwards.
    /// </summary>
    private CarbonReward mGift;
    public override void OnInit()
    {
        base.OnInit();
        Init();
    }

    private void Init()
    {
        DXIGame.ShowAD();
        mTitlename = transform.FindChild("content/CC/content/tbg/biaotoufont").GetComponent<UILabel>();
        mIcon = transform.FindChild("content/CC/content/one/icon").GetComponent<UISprite>();
        mPic = transform.FindChild("content/CC/content/one/Sprite 1").GetComponent<UISprite>();
        mNum = transform.FindChild("content/CC/content/one/num").GetComponent<UILabel>();
        mChargeNum = transform.FindChild("content/CC/content/bbg/Label").GetComponent<UILabel>();
        mBtn = transform.FindChild("content/CC/content/btn").gameObject;
        mCloseBtn = transform.FindChild("content/CC/content/closebtn").gameObject;
        shou = transform.FindChild("content/CC/content/shou").gameObject;
        quan = transform.FindChild("content/CC/content/quan").gameObject;

        SetShou();
        SetQuan();
        mChargeData = new ChargeData();
        mGift = new CarbonReward();
        mType = NotDiamondshopController.getInstance().GetType();
        if (mType == 1)
        {
            SetDiamondData();
        }
        else
        {
            SetGoldDiamondData();
        }
        LHelp.SetWhiteBlackBtn(GameConfig.GetWhite(), mBtn.transform.FindChild("Sprite").GetComponent<UISprite>());
        DCEvent.onEvent("Init");
        CSharpRoot.Instance.SendEventNew(UmEventDefine.Init);

        RisEventListener();
    }
    private void SetShou()
    {
        if (GameConfig.GetFinger() == "0")
        {
            shou.SetActive(false);
        }
        else if (GameConfig.GetFinger() == "1")
        {
            shou.SetActive(true);
        }
    }
    private void SetQuan()
    {
        if (quan != null)
        {
            if (GameConfig.GetFinger() == "1")
            {
                quan.SetActive(true);
            }
            else
            {
                quan.SetActive(false);
            }
        }
    }
    private void SetDiamondData()
    {
        // Each of the two entries is picked with equal chance.
        int random = Random.Range(0, 2);
        if (random == 0)
        {
            mTitlename.text = TextItemManager.getInstance().GetText("500zuan");
            mIcon.spriteName = "bx01";
            mPic.spriteName = "diamond";
            mChargeData = ConfigManager.Instance.ChargeConfigClass.GetChargeData(1012);
            string items = mChargeData.items;
            // The items string must hold one "type,id,num" entry with no ';', since field 2 is
            // parsed as a whole int.
            string[] fields = items.Split(',');
            mGift.type = int.Parse(fields[0]);
            mGift.id = int.Parse(fields[1]);
            mGift.num = int.Parse(fields[2]);
            mINum = mGift.num;
            mNum.text = mINum + string.Empty;
            mFChargeNum = mChargeData.sale;
            string packagecharge = TextItemManager.getInstance().GetText("packagecharge");
            mChargeNum.text = string.Format(packagecharge, mFChargeNum.ToString());
        }
        else if (random == 1)
        {
            mTitlename.text = TextItemManager.getInstance().GetText("300zuan");
            mIcon.spriteName = "bx01";
            mPic.spriteName = "diamond";
            mChargeData = ConfigManager.Instance.ChargeConfigClass.GetChargeData(1020);
            string items = mChargeData.items;
            string[] fields = items.Split(',');
            mGift.type = int.Parse(fields[0]);
            mGift.id = int.Parse(fields[1]);
            mGift.num = int.Parse(fields[2]);
            mINum = mGift.num;
            mNum.text = mINum + string.Empty;
            mFChargeNum = mChargeData.sale;
            string packagecharge = TextItemManager.getInstance().GetText("packagecharge");
            mChargeNum.text = string.Format(packagecharge, mFChargeNum.ToString());
        }
    }
    private void SetGoldDiamondData()
    {
        // Same layout as SetDiamondData, but with entries 1011 and 1017, the "bx02" icon and the
        // "gold" picture.
        int random = Random.Range(0, 2);
        if (random == 0)
        {
            mTitlename.text = TextItemManager.getInstance().GetText("500000jin");
            mIcon.spriteName = "bx02";
            mPic.spriteName = "gold";
            mChargeData = ConfigManager.Instance.ChargeConfigClass.GetChargeData(1011);
            string items = mChargeData.items;
            string[] fields = items.Split(',');
            mGift.type = int.Parse(fields[0]);
            mGift.id = int.Parse(fields[1]);
            mGift.num = int.Parse(fields[2]);
            mINum = mGift.num;
            mNum.text = mINum + string.Empty;
            mFChargeNum = mChargeData.sale;
            string packagecharge = TextItemManager.getInstance().GetText("packagecharge");
            mChargeNum.text = string.Format(packagecharge, mFChargeNum.ToString());
        }
        else if (random == 1)
        {
            mTitlename.text = TextItemManager.getInstance().GetText("150000jin");
            mIcon.spriteName = "bx02";
            mPic.spriteName = "gold";
            mChargeData = ConfigManager.Instance.ChargeConfigClass.GetChargeData(1017);
            string items = mChargeData.items;
            string[] fields = items.Split(',');
            mGift.type = int.Parse(fields[0]);
            mGift.id = int.Parse(fields[1]);
            mGift.num = int.Parse(fields[2]);
            mINum = mGift.num;
            mNum.text = mINum + string.Empty;
            mFChargeNum = mChargeData.sale;
            string packagecharge = TextItemManager.getInstance().GetText("packagecharge");
            mChargeNum.text = string.Format(packagecharge, mFChargeNum.ToString());
        }
    }

    private void RisEventListener()
    {
        UIEventListener.Get(mBtn.gameObject).onClick = ShopBtn;
        UIEventListener.Get(mCloseBtn.gameObject).onClick = CloseBtn;
        IClientEventManager.ClientDispatcher.AddEventListener("Event_PayCallBack", OnPayCallBack);
    }
    private void RemoveListener()
    {
        UIEventListener.Get(mBtn.gameObject).onClick = null;
        UIEventListener.Get(mCloseBtn.gameObject).onClick = null;
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_PayCallBack", OnPayCallBack);
    }
    private void OnPayCallBack(System.Object obj)
    {
        string id = (string)obj;
        // Any of the four pay ids leads to confirm, which credits according to mType. Other ids
        // are only logged.
        if (IAPPropID.IDContrains("Gold_500", id) || IAPPropID.IDContrains("Gold_300", id))
        {
            confirm();
        }
        else if (IAPPropID.IDContrains("Coin_500000", id) || IAPPropID.IDContrains("Coin_150000", id))
        {
            confirm();
        }
        else
        {
            Debug.Log("error:mType=" + mType);
            Debug.Log("error:id=" + id);
        }
    }
    private void ShopBtn(GameObject go)
    {
        // Only types 1 and 2 start a payment, and only for their matching entry ids. Any other
        // type is just logged.
        if (mType == 1)
        {
            if (mChargeData.id == 1012)
            {
                DXIGame.Pay("Gold_500");
            }
            else if(mChargeData.id == 1020)
            {
                DXIGame.Pay("Gold_300");
            }
        }
        else if (mType == 2)
        {
            if (mChargeData.id == 1011)
            {
                DXIGame.Pay("Coin_500000");
            }
            else if (mChargeData.id == 1017)
            {
                DXIGame.Pay("Coin_150000");
            }
        }
        else
        {
            Debug.Log("error");
        }
    }
    private void confirm()
    {
        // Example: if field 2 of the chosen entry held 300, type 1 credits 300 gold and any other
        // type credits 300 coin.
        if (mType == 1)
        {
            ServiceManager.ServiceScene.GetMainRole().AddGold(mINum);
        }
        else
        {
            ServiceManager.ServiceScene.GetMainRole().AddCoin(mINum);
        }
        // Passing null works because CloseBtn ignores its argument.
        CloseBtn(null);
    }
    private void cancel()
    {
    }
    private void CloseBtn(GameObject go)
    {
        UIManager.CloseUI("force/ui/diamondshopui/notdiamondshopui");
    }
    public override void Destroy()
    {
        // Listeners are removed before base.Destroy and before mBtn and mCloseBtn are cleared,
        // because RemoveListener dereferences both buttons.
        RemoveListener();
        mGift = null;
        mNum = null;
        mChargeNum = null;
        mBtn = null;
        mCloseBtn = null;
        mChargeData = null;
        base.Destroy();
    }
}
