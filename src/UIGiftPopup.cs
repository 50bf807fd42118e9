/*
 * Shows a purchase popup for one charge offer, filling it from the controller's data and from
 * GameConfig layout settings, and grants the offer's rewards when a matching payment callback
 * arrives. OnInit reads the pack type and ChargeData and registers the GiftPopupMomo helper. It
 * then builds one of several panel variants, and only after that wires the buttons and the payment
 * listener, because the buttons are found while building. The chosen panel's close button, buy
 * button, hand and ring objects are kept in fields that the later styling, click and teardown code
 * all use. GiftPopupMomo adds up frame time and activates the close button once a configured delay
 * has passed.
 */
using System.Collections.Generic;
using SDK.Lib;
using UnityEngine;

public class UIGiftPopup : UIBase
{
    /// <summary>
    /// Pack type from GameConfig. In the currency and current-gift builders only "0" and "1" select
    /// a panel; any other value leaves the object fields unset.
    /// </summary>
    private string _PackType;
    private ChargeData _ChargeData;
    private GameObject _CloseBtn;
    private GameObject _BuyBtn;
    private GameObject _Shou;
    private GameObject _Quan;
    /// <summary>
    /// Product code passed to DXIGame.Pay on the last buy click. OnPayCallBack compares it with the
    /// returned code, so it must survive between the click and the callback. It starts empty, and
    /// an offer id with no mapping leaves the previous value in place.
    /// </summary>
    string payCode = string.Empty;
    /// <summary>
    /// Close button's local position as read from the prefab, before SetCloseBtnPlace possibly
    /// mirrors it.
    /// </summary>
    private Vector3 closebtnpos;
    private int num;

    /// <summary>
    /// The order matters here. momo must exist before InitPopupGift calls CloseBtnStyle, and the
    /// click listeners can only be attached after InitPopupGift has found the buttons.
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        _PackType = GameConfig.GetPack();
        _ChargeData = GiftPopupController.getInstance().GetData();

        InitMono();

        InitPopupGift();

        RisEventListener();
    }

    private void InitPopupGift()
    {
        // A pending add-prop request takes precedence and is cleared once shown, so the next popup
        // falls back to the charge offer. This path returns before the close-button placement,
        // close style, buy style and finger settings below.
        if (GiftPopupController.getInstance().GetAddProp())
        {
            InitAddProp();
            GiftPopupController.getInstance().SetAddProp(false);
            return;
        }
        // Offers 1018 and 1021 use the currency layout and every other id uses the current-gift
        // layout. Each branch logs its own analytics event through both DCEvent and SendEventNew.
        if (_ChargeData.id == 1018|| _ChargeData.id == 1021)
        {
            InitCurrencyGift();
            DCEvent.onEvent("InitCurrencyGift");
            CSharpRoot.Instance.SendEventNew(UmEventDefine.InitCurrencyGift);
        }
        else
        {
            InitCurrentGift();
            DCEvent.onEvent("InitCurrentGift");
            CSharpRoot.Instance.SendEventNew(UmEventDefine.InitCurrentGift);
        }
        // These steps read _CloseBtn, _BuyBtn, _Shou and _Quan, which the branch above must have
        // filled.
        SetCloseBtnPlace();
        CloseBtnStyle();
        BuyStyle();
        SetShou();
        SetQuan();
    }

    /// <summary>
    /// Fills the prop panel for the item the controller supplies with the item's name, descriptions
    /// and icon, plus the charge offer's price and name.
    /// </summary>
    private void InitAddProp()
    {
        ItemsData propdata = GiftPopupController.getInstance().GetProp();
        transform.FindChild("content/CC/content/prop").gameObject.SetActive(true);
        UILabel name = transform.FindChild("content/CC/content/prop/bg/propname").GetComponent<UILabel>();
        UILabel desc = transform.FindChild("content/CC/content/prop/bg/desc").GetComponent<UILabel>();
        UILabel itemdesc = transform.FindChild("content/CC/content/prop/bg/itemdesc").GetComponent<UILabel>();
        UILabel price = transform.FindChild("content/CC/content/prop/bg/price").GetComponent<UILabel>();
        UILabel diamondnum = transform.FindChild("content/CC/content/prop/bg/diamondnum").GetComponent<UILabel>();
        UITexture icon= transform.FindChild("content/CC/content/prop/bg/icon").GetComponent<UITexture>();

        // The icon path comes straight from the item data. Resources.Load with "as Texture" yields
        // null when nothing matches, which leaves the icon empty.
        Texture iconTexture = Resources.Load(propdata.icon, typeof(Texture)) as Texture;
        icon.mainTexture = iconTexture;

        _CloseBtn = transform.FindChild("content/CC/content/prop/closebtn").gameObject;
        _BuyBtn = transform.FindChild("content/CC/content/prop/buybtn").gameObject;
        name.text = propdata.name + "X1";

        // Appends to the label's prefab text instead of replacing it.
        desc.text += propdata.name;

        itemdesc.text = propdata.desc;

        price.text = "钻石不足,花费" + _ChargeData.sale + "元可买" + _ChargeData.name;
        // The diamond count is set only for items 4001 and 4002 (10) and 4006 (15); other items
        // keep the label's prefab text.
        if(propdata.id==4001 || propdata.id==4002)
        {
            diamondnum.text = "" + 10 + "";
		}
        else if (propdata.id == 4006)
        {
            diamondnum.text = "" + 15 + "";
        }

    }

    private void InitCurrencyGift()
    {
        if (_PackType == "0")
        {
            transform.FindChild("content/CC/content/currency").gameObject.SetActive(true);
            if (_ChargeData.id == 1018)
            {
                transform.FindChild("content/CC/content/currency/coin").gameObject.SetActive(true);
            }
            else if (_ChargeData.id == 1021)
            {
                transform.FindChild("content/CC/content/currency/diamond").gameObject.SetActive(true);
            }
            // Shows one digit sprite per decimal digit of the price. For example, sale 30 gives
            // "30", so num1 gets sprite "v03" and num2 gets "v00". The prefab needs a numN child
            // for every digit, otherwise FindChild returns null and the line throws.
            for (int i = 0; i < _ChargeData.sale.ToString().Length; i++)
            {
                Debug.Log("content/CC/content/currency/buybtn/num" + (i+1));
                transform.FindChild("content/CC/content/currency/buybtn/num" + (i+1)).gameObject.SetActive(true);
                transform.FindChild("content/CC/content/currency/buybtn/num" + (i+1)).GetComponent<UISprite>().spriteName = "v0" + _ChargeData.sale.ToString()[i];
            }
            transform.FindChild("content/CC/content/currency/giftname").GetComponent<UILabel>().text = _ChargeData.name;
            _BuyBtn = transform.FindChild("content/CC/content/currency/buybtn").gameObject;
            _CloseBtn = transform.FindChild("content/CC/content/currency/closebtn").gameObject;
            _Shou = transform.FindChild("content/CC/content/currency/shou").gameObject;
            _Quan = transform.FindChild("content/CC/content/currency/quan").gameObject;
        }
        else if(_PackType=="1")
        {
            // Pack type "1" uses the free-price panel: a plain price label instead of digit
            // sprites, and no ring object, so _Quan stays null.
            transform.FindChild("content/CC/content/currency_free").gameObject.SetActive(true);
            if (_ChargeData.id == 1018)
            {
                transform.FindChild("content/CC/content/currency_free/coin").gameObject.SetActive(true);
            }
            else if (_ChargeData.id == 1021)
            {
                transform.FindChild("content/CC/content/currency_free/diamond").gameObject.SetActive(true);
            }
            transform.FindChild("content/CC/content/currency_free/price").GetComponent<UILabel>().text = "￥" + _ChargeData.sale;
            _BuyBtn = transform.FindChild("content/CC/content/currency_free/buybtn").gameObject;
            _CloseBtn = transform.FindChild("content/CC/content/currency_free/closebtn").gameObject;
            _Shou = transform.FindChild("content/CC/content/currency_free/shou").gameObject;
        }
    }
    /// <summary>
    /// Builds the current-gift panel. The icon path is the gift folder plus GetGiftIcon's name plus
    /// the pack type, so id 3001 with pack "0" loads force/icons/gift/vip1gift0.
    /// </summary>
    private void InitCurrentGift()
    {
        if (_PackType == "0")
        {
            transform.FindChild("content/CC/content/current").gameObject.SetActive(true);
            transform.FindChild("content/CC/content/current/giftname").GetComponent<UILabel>().text = _ChargeData.name;
            Texture giftTexture = Resources.Load("force/icons/gift/" + GetGiftIcon(_ChargeData.id) + _PackType, typeof(Texture)) as Texture;
            UITexture tex = transform.FindChild("content/CC/content/current/gifticon").GetComponent<UITexture>();
            tex.mainTexture = giftTexture;
            // Sets texture size and offset per offer. Ids 3002 to 3004 share one layout, 1020 is
            // only resized, and any other id keeps the prefab's size.
            if (_ChargeData.id == 3001)
            {
                tex.width = 818;
                tex.height = 493;

                tex.transform.localPosition = new Vector3(-42f, -14f, 0);
            }
            else if (_ChargeData.id == 3002)
            {
                tex.width = 704;
                tex.height = 425;
                tex.transform.localPosition = new Vector3(-2.15f, -19.15f, 0);
            }
            else if (_ChargeData.id == 3003)
            {
                tex.width = 704;
                tex.height = 425;
                tex.transform.localPosition = new Vector3(-2.15f, -19.15f, 0);
            }
            else if (_ChargeData.id == 3004)
            {
                tex.width = 704;
                tex.height = 425;
                tex.transform.localPosition = new Vector3(-2.15f, -19.15f, 0);
            }
            else if (_ChargeData.id == 1020)
            {
                tex.width = 710;
                tex.height = 428;
            }
            for (int i = 0; i < _ChargeData.sale.ToString().Length; i++)
            {
                transform.FindChild("content/CC/content/current/buybtn/num" + (i + 1)).gameObject.SetActive(true);
                transform.FindChild("content/CC/content/current/buybtn/num" + (i + 1)).GetComponent<UISprite>().spriteName = "v0" + _ChargeData.sale.ToString()[i];
                // For a one-digit price the second slot is hidden explicitly. For example, sale 6
                // sets num1 to "v06" and deactivates num2.
                if (_ChargeData.sale.ToString().Length < 2)
                {
                    transform.FindChild("content/CC/content/current/buybtn/num" + (i + 2)).gameObject.SetActive(false);
                }
            }
            _BuyBtn = transform.FindChild("content/CC/content/current/buybtn").gameObject;
            _CloseBtn = transform.FindChild("content/CC/content/current/closebtn").gameObject;
            _Shou = transform.FindChild("content/CC/content/current/shou").gameObject;
            _Quan = transform.FindChild("content/CC/content/current/quan").gameObject;
        }
        else if (_PackType == "1")
        {
            // The free variant uses one fixed 768 by 463 icon size for every offer and shows the
            // price as text.
            transform.FindChild("content/CC/content/current_free").gameObject.SetActive(true);
            Texture giftTexture = Resources.Load("force/icons/gift/" + GetGiftIcon(_ChargeData.id) + _PackType, typeof(Texture)) as Texture;
            UITexture tex = transform.FindChild("content/CC/content/current_free/gifticon").GetComponent<UITexture>();
            tex.mainTexture = giftTexture;
            tex.width = 768;
            tex.height = 463;
            transform.FindChild("content/CC/content/current_free/price").GetComponent<UILabel>().text = "￥" + _ChargeData.sale;
            _BuyBtn = transform.FindChild("content/CC/content/current_free/buybtn").gameObject;
            _CloseBtn = transform.FindChild("content/CC/content/current_free/closebtn").gameObject;
            _Shou = transform.FindChild("content/CC/content/current_free/shou").gameObject;
        }
    }

    /// <summary>
    /// Places the close button from the ClosePlace setting. "0" mirrors it to the other side (x
    /// negated, turned 180 degrees about Y), "1" keeps the prefab side, "2" picks one of these at
    /// random, and "3" hides it. Other values leave it untouched.
    /// </summary>
    private void SetCloseBtnPlace()
    {
        string closeplace = GameConfig.GetClosePlace();
        closebtnpos = _CloseBtn.transform.localPosition;
        if (closeplace == "0")
        {
            closebtnpos.x = -closebtnpos.x;
            _CloseBtn.transform.localPosition = closebtnpos;
            _CloseBtn.transform.localEulerAngles = new Vector3(0, 180, 0);
        }
        else if (closeplace == "1")
        {
            _CloseBtn.transform.localPosition = closebtnpos;
            _CloseBtn.transform.localEulerAngles = new Vector3(0, 0, 0);
        }
        else if (closeplace == "2")
        {
            // Range(0, 100) returns 0 to 99, so the values 51 to 99 (49 of 100) take the mirrored
            // side.
            int random = UnityEngine.Random.Range(0, 100);
            if (random > 50)
            {
                closebtnpos.x = -closebtnpos.x;
                _CloseBtn.transform.localPosition = closebtnpos;
                _CloseBtn.transform.localEulerAngles = new Vector3(0, 180, 0);
            }
            else
            {
                _CloseBtn.transform.localPosition = closebtnpos;
                _CloseBtn.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
        }
        else if (closeplace == "3")
        {
            _CloseBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Maps CloseStyle "0" to "3" onto a delay of that many seconds in GiftPopupMomo. Other values
    /// register no button, so the momo never acts.
    /// </summary>
    private void CloseBtnStyle()
    {
        string closeStyle = GameConfig.GetCloseStyle();
        if (closeStyle == "0")
        {
            momo.SetCloseBtnStyle(0, _CloseBtn);
        }
        else if (closeStyle == "1")
        {
            momo.SetCloseBtnStyle(1, _CloseBtn);
        }
        else if (closeStyle == "2")
        {
            momo.SetCloseBtnStyle(2, _CloseBtn);
        }
        else if (closeStyle == "3")
        {
            momo.SetCloseBtnStyle(3, _CloseBtn);
        }
    }

    /// <summary>
    /// BuyStyle "1" resets the buy collider to a centred 153 by 56 box. Separately, ButtonStyle "1"
    /// shrinks the button to 90% or 85% according to ButtonSize.
    /// </summary>
    private void BuyStyle()
    {
        if (GameConfig.GetBuyStyle() == "1")
        {
            _BuyBtn.GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
            _BuyBtn.GetComponent<BoxCollider>().size = new Vector3(153, 56, 0);
        }
        if (GameConfig.GetButtonStyle() == "1")
        {
            string buttonSize = GameConfig.GetButtonSize();
            if (buttonSize == "1")
            {
                _BuyBtn.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            }
            else if (buttonSize == "2")
            {
                _BuyBtn.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            }
        }
    }

    /// <summary>
    /// Maps an offer id to its icon file name. Unlisted ids give an empty string, so the load path
    /// then ends in just the pack type.
    /// </summary>
    private string GetGiftIcon(int id)
    {
        string str = string.Empty;
        switch (id)
        {
            case 1010:
                str = "supergift";
                break;
            case 3001:
                str = "vip1gift";
                break;
            case 1029:
                str = "xingjiafeng";
                break;
            case 1025:
                str = "xingjialong";
                break;
            case 3002:
                str = "vip2gift";
                break;
            case 3003:
                str = "vip3gift";
                break;
            case 3004:
                str = "vip4gift";
                break;
            case 1020:
                str = "huanxingjian";
                break;
        }
        return str;
    }

    /// <summary>
    /// Either button can be null when the pack type matched no branch, hence the checks. The pay
    /// listener is added unconditionally and removed again in RemoveListener.
    /// </summary>
    private void RisEventListener()
    {
        if (_BuyBtn != null)
        {
            UIEventListener.Get(_BuyBtn).onClick = OnBuyBtnClick;
        }
        if (_CloseBtn != null)
        {
            UIEventListener.Get(_CloseBtn).onClick = OnCloseBtnClick;
        }

        IClientEventManager.ClientDispatcher.AddEventListener("Event_PayCallBack", OnPayCallBack);
    }
    private void RemoveListener()
    {
        if (_BuyBtn != null)
        {
            UIEventListener.Get(_BuyBtn).onClick = null;
        }
        if (_CloseBtn != null)
        {
            UIEventListener.Get(_CloseBtn).onClick = null;
        }

        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_PayCallBack",OnPayCallBack);
    }


    /// <summary>
    /// Translates the offer id into a product code and starts the payment; OnPayCallBack handles
    /// the result through Event_PayCallBack.
    /// </summary>
    private void OnBuyBtnClick(GameObject go)
    {
        if (_ChargeData.id == 1020)
        {
            payCode = "Gold_300";
        }
        else if (_ChargeData.id == 1021)
        {
            payCode = "Gold_500";
        }
        else if (_ChargeData.id == 1018)
        {
            payCode = "Coin_500000";
        }
        else if (_ChargeData.id == 1025)
        {
            payCode = "Suit_Charge";
        }
        else if (_ChargeData.id == 1029)
        {
            payCode = "Suit_Charge1";
        }
        else if (_ChargeData.id == 3001)
        {
            payCode = "VIP_1";
        }
        else if (_ChargeData.id == 1010)
        {
            payCode = "Super_Charge";
        }
        else if (_ChargeData.id == 3002)
        {
            payCode = "VIP_2";
        }
        else if (_ChargeData.id == 3003)
        {
            payCode = "VIP_3";
        }
        else if (_ChargeData.id == 3004)
        {
            payCode = "VIP_4";
        }
        DXIGame.Pay(payCode);
    }

    /// <summary>
    /// Grants the offer only when IAPPropID.IDContrains accepts the stored payCode against the
    /// returned code, but closes the popup and calls the controller's InitUI either way. On success
    /// the offer id goes to SetAstrictshop, and ids 3001 to 3004 set VIP levels 1 to 4.
    /// </summary>
    private void OnPayCallBack(System.Object obj)
    {
        // The event payload must be a string; a payload of any other type throws
        // InvalidCastException here.
        string iapCode = (string)obj;
        if (IAPPropID.IDContrains(payCode, iapCode))
        {
            GetGift();
            ServiceManager.ServiceScene.GetMainRole().SetAstrictshop(_ChargeData.id + "");
            if (_ChargeData.id == 3001)
            {
                ServiceManager.ServiceScene.GetMainRole().SetVip(1);
            }
            if(_ChargeData.id == 3002)
            {
                ServiceManager.ServiceScene.GetMainRole().SetVip(2);
            }
            if (_ChargeData.id == 3003)
            {
                ServiceManager.ServiceScene.GetMainRole().SetVip(3);
            }
            if (_ChargeData.id == 3004)
            {
                ServiceManager.ServiceScene.GetMainRole().SetVip(4);
            }
        }
        UIManager.CloseUI("force/ui/giftpopup/giftpopup");

        GiftPopupController.getInstance().InitUI();
    }

    /// <summary>
    /// Parses the offer's items string as semicolon-separated type,id,num entries. For example,
    /// "2,0,500;3,4001,2" gives 500 coins and two of item 4001. An empty string, an entry with
    /// fewer than three fields, or non-numeric text throws. Because parsing finishes before any
    /// reward is applied, nothing is granted in that case.
    /// </summary>
    private void GetGift()
    {
        List<CarbonReward> carbonRewardList = new List<CarbonReward>();

        string rewards = _ChargeData.items;
        string[] rewardStrs = rewards.Split(';');
        foreach (string item in rewardStrs)
        {
            CarbonReward reward = new CarbonReward();
            string[] rewardStrsB = item.Split(',');
            reward.type = int.Parse(rewardStrsB[0]);
            reward.id = int.Parse(rewardStrsB[1]);
            reward.num = int.Parse(rewardStrsB[2]);
            carbonRewardList.Add(reward);
        }
        int count = carbonRewardList.Count;
        for (int i = 0; i < count; i++)
        {
            CarbonReward reward = carbonRewardList[i];
            string rewardText = string.Empty;
            // Type 2 adds coins, 1 adds gold, 3 adds an item by id and 4 adds an NPC by hero id.
            // Type 5 and unknown types grant nothing and leave rewardText empty.
            if (reward.type == 2)
            {
                ServiceManager.AddCoin(reward.num);
                CSharpRoot.Instance.BonusCoin(reward.num);
                rewardText = string.Format(TextItemManager.getInstance().GetText("coin_formation"), reward.num);
            }
            else if (reward.type == 1)
            {
                ServiceManager.AddGold(reward.num);
                CSharpRoot.Instance.BonusDiamond(reward.num);
                rewardText = string.Format(TextItemManager.getInstance().GetText("gold_formation"), reward.num);
            }
            else if (reward.type == 3)
            {
                ServiceManager.AddItem(reward.id, reward.num);
                ItemsData itemdata = ConfigManager.Instance.ItemsConfigClass.GetItemData(reward.id);
                rewardText = itemdata.name;
            }
            else if (reward.type == 4)
            {
                ServiceManager.AddNPC(reward.id);
                HeroData herodata = ConfigManager.Instance.HeroConfigClass.GetHeroData(reward.id);
                rewardText = herodata.name;
            }
            else if (reward.type == 5)
            {
            }

            string showText = TextItemManager.getInstance().GetText("lottery_hint_get_hint");
            showText = string.Format(showText, rewardText);
            // Hints are staggered by 0.4 seconds per reward, so the third reward's hint waits 0.8
            // seconds.
            MsgHintController.getInstance().DelayHint(showText, 0.4f * i);
        }
    }

    /// <summary>
    /// Finger setting "0" hides the hand and "1" shows it; other values keep its prefab state.
    /// </summary>
    private void SetShou()
    {
        if (GameConfig.GetFinger() == "0")
        {
            _Shou.SetActive(false);
        }
        else if (GameConfig.GetFinger() == "1")
        {
            _Shou.SetActive(true);
        }
    }

    /// <summary>
    /// Only ever turns the ring on. _Quan is null in the free panels, hence the null check.
    /// </summary>
    private void SetQuan()
    {
        if (_Quan != null && GameConfig.GetFinger() == "1")
        {
            _Quan.SetActive(true);
        }
    }

    /// <summary>
    /// Also returns control to the controller's InitUI. When IntegralShopRecommend.isXYshop is set,
    /// it additionally closes the integral shop, reopens the carbon label UI and clears the flag.
    /// </summary>
    private void OnCloseBtnClick(GameObject go)
    {
        UIManager.CloseUI("force/ui/giftpopup/giftpopup");

        GiftPopupController.getInstance().InitUI();

        if (IntegralShopRecommend.isXYshop)
        {
            UIManager.CloseUI("force/ui/integralshopping/integralshopping");
            CarbonLabelController.getInstance().InitUI();
            IntegralShopRecommend.isXYshop = false;
        }
    }

    /// <summary>
    /// Per-popup helper for the delayed close button, created in InitMono and unregistered in
    /// Destroy.
    /// </summary>
    GiftPopupMomo momo;
    private void InitMono()
    {
        momo = new GiftPopupMomo();
        momo.ClassName = "GiftPopupMomo";
        SceneScriptManager.Reg(momo);
    }

    /// <summary>
    /// Detaches the clicks and the pay listener so a later Event_PayCallBack no longer reaches this
    /// popup, then unregisters the momo.
    /// </summary>
    public override void Destroy()
    {
        base.Destroy();
        RemoveListener();
        SceneScriptManager.UnReg(momo);
    }
}
/// <summary>
/// Activates a button once the accumulated frame time reaches styleTime. It does nothing until
/// SetCloseBtnStyle supplies a button, and it acts only once.
/// </summary>
public class GiftPopupMomo : IMonoBase
{
    bool isComplete = false;
    float timer = 0;
    GameObject closeBtn;
    float styleTime = 0;
    public override void Update()
    {
        base.Update();
        if (isComplete == false && closeBtn != null)
        {
            // The timer only accumulates after a button is set, so the delay counts from the first
            // Update after SetCloseBtnStyle; a delay of 0 shows the button on that first Update.
            timer += Time.deltaTime;
            if (timer >= styleTime)
            {
                closeBtn.SetActive(true);
                isComplete = true;
            }
        }
    }
    public void SetCloseBtnStyle(float time, GameObject go)
    {
        this.styleTime = time;
        closeBtn = go;
    }
}
