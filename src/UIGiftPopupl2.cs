/*
 * Shows a smaller purchase popup for offers 1020, 1021 and 1012 from GiftPopupControllerl2, with
 * fixed icon sizes, fixed price digits and hard-coded rewards. OnInit reads the pack type and
 * ChargeData, builds the panel, then wires the close and buy buttons and the payment listener,
 * which Destroy removes again. A buy click stores a product code and calls DXIGame.Pay, and the
 * Event_PayCallBack handler grants rewards when the returned code matches and then closes the
 * popup.
 */
using UnityEngine;

public class UIGiftPopupl2 : UIBase
{
    private string _PackType;
    private ChargeData _ChargeData;
    private GameObject _CloseBtn;
    private GameObject _BuyBtn;
    private GameObject _Shou;
    private GameObject _Quan;
    string payCode = string.Empty;
    private Vector3 closebtnpos;

    public override void OnInit()
    {
        base.OnInit();
        _PackType = GameConfig.GetPack();
        _ChargeData = GiftPopupControllerl2.getInstance().GetData();

        InitPopupGift();

        RisEventListener();
    }

    private void InitPopupGift()
    {
        // Only these three ids build and style the panel; any other id leaves all object fields
        // null.
        if(_ChargeData.id == 1020 || _ChargeData.id == 1021 || _ChargeData.id == 1012)
        {
            InitCurrentGift();
            BuyStyle();
            SetShou();
            SetQuan();
        }
    }

    private void InitCurrentGift()
    {
        transform.FindChild("content/CC/content/current/giftname").GetComponent<UILabel>().text = _ChargeData.name;
        // The icon path always ends in 0 whatever the pack type, so id 1021 loads
        // force/icons/gift/xingjiaxiong0.
        Texture giftTexture = Resources.Load("force/icons/gift/" + GetGiftIcon(_ChargeData.id) + 0, typeof(Texture)) as Texture;
        UITexture tex = transform.FindChild("content/CC/content/current/gifticon").GetComponent<UITexture>();
        tex.mainTexture = giftTexture;
        // All three offers use the same 710 by 428 icon size.
        if (_ChargeData.id == 1020)
        {
            tex.width = 710;
            tex.height = 428;
        }
        if (_ChargeData.id == 1012)
        {
            tex.width = 710;
            tex.height = 428;
        }
        if(_ChargeData.id == 1021)
        {
            tex.width = 710;
            tex.height = 428;
        }
        // The price is a single fixed digit sprite, 3 for 1020 and 5 for 1021 and 1012, not
        // derived from sale.
        if (_ChargeData.id == 1020)
        {
            transform.FindChild("content/CC/content/current/buybtn/num1").GetComponent<UISprite>().spriteName = "v03";
        }
        if (_ChargeData.id == 1021 || _ChargeData.id == 1012)
        {
            transform.FindChild("content/CC/content/current/buybtn/num1").GetComponent<UISprite>().spriteName = "v05";
        }

        _BuyBtn = transform.FindChild("content/CC/content/current/buybtn").gameObject;
        _CloseBtn = transform.FindChild("content/CC/content/current/closebtn").gameObject;
        _Shou = transform.FindChild("content/CC/content/current/shou").gameObject;
        _Quan = transform.FindChild("content/CC/content/current/quan").gameObject;
    }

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

    private void SetQuan()
    {
        if (_Quan != null && GameConfig.GetFinger() == "1")
        {
            _Quan.SetActive(true);
        }
    }

    /// <summary>
    /// Ids 1021 and 1012 map to the same product code. Other ids leave payCode unchanged.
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
        else if (_ChargeData.id == 1012)
        {
            payCode = "Gold_500";
        }
        DXIGame.Pay(payCode);
    }

    /// <summary>
    /// Sets no VIP level and makes no controller call. It closes this popup whether or not the code
    /// matched.
    /// </summary>
    private void OnPayCallBack(System.Object obj)
    {
        string iapCode = (string)obj;
        if (IAPPropID.IDContrains(payCode, iapCode))
        {
            GetGift();
            ServiceManager.ServiceScene.GetMainRole().SetAstrictshop(_ChargeData.id + "");
        }
        UIManager.CloseUI("force/ui/giftpopup/giftpopupl2");
    }

    /// <summary>
    /// Rewards are fixed per id rather than parsed from ChargeData.items. 1020 gives items 2013 and
    /// 2031 once each plus two of 4003; 1021 gives items 2034 and 2016 and hero 3000006; 1012
    /// grants nothing. Each id is first looked up in config, so a missing entry throws before
    /// anything is added.
    /// </summary>
    private void GetGift()
    {
        if (_ChargeData.id == 1020)
        {
            ItemsData itemdata = ConfigManager.Instance.ItemsConfigClass.GetItemData(2013);
            ServiceManager.AddItem(itemdata.id, 1);
            ItemsData itemdata1 = ConfigManager.Instance.ItemsConfigClass.GetItemData(2031);
            ServiceManager.AddItem(itemdata1.id, 1);
            ItemsData itemdata2 = ConfigManager.Instance.ItemsConfigClass.GetItemData(4003);
            ServiceManager.AddItem(itemdata2.id, 2);
        }
        if (_ChargeData.id == 1021)
        {
            ItemsData itemdata = ConfigManager.Instance.ItemsConfigClass.GetItemData(2034);
            ServiceManager.AddItem(itemdata.id, 1);
            ItemsData itemdata1 = ConfigManager.Instance.ItemsConfigClass.GetItemData(2016);
            ServiceManager.AddItem(itemdata1.id, 1);
            HeroData herodata = ConfigManager.Instance.HeroConfigClass.GetHeroData(3000006);
            ServiceManager.AddNPC(herodata.id);
        }
        if(_ChargeData.id == 1012)
        {
        }
    }

    /// <summary>
    /// Same placement rules as the larger popup: "0" mirrors, "1" keeps, "2" mirrors for random
    /// values 51 to 99 out of 0 to 99, and "3" hides.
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
    /// BuyStyle "1" sets a centred 153 by 56 collider, and ButtonStyle "1" scales the button to 90%
    /// or 85% according to ButtonSize.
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
    /// Unlisted ids give an empty name.
    /// </summary>
    private string GetGiftIcon(int id)
    {
        string str = string.Empty;
        switch (id)
        {
            case 1020:
                str = "huanxingjian";
                break;
            case 1021:
                str = "xingjiaxiong";
                break;
            case 1012:
                str = "500zuan";
                break;
        }
        return str;
    }

    /// <summary>
    /// Must run after InitCurrentGift has found both buttons. RemoveListener detaches the same
    /// three listeners.
    /// </summary>
    private void RisEventListener()
    {
        UIEventListener.Get(_CloseBtn).onClick = OnCloseBtnClick;
        UIEventListener.Get(_BuyBtn).onClick = OnBuyBtnClick;
        IClientEventManager.ClientDispatcher.AddEventListener("Event_PayCallBack", OnPayCallBack);
    }
    private void RemoveListener()
    {
        UIEventListener.Get(_CloseBtn).onClick = null;
        UIEventListener.Get(_BuyBtn).onClick = null;
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_PayCallBack", OnPayCallBack);
    }

    /// <summary>
    /// Closes only this popup, with no controller call.
    /// </summary>
    private void OnCloseBtnClick(GameObject go)
    {
        UIManager.CloseUI("force/ui/giftpopup/giftpopupl2");
    }

    public override void Destroy()
    {
        base.Destroy();
        RemoveListener();
    }
}
