/*
 * A shop entry in a scroll list that sells the MoneyData record selected by data. CreateDiamond
 * sets data before starting the base drag item. The widget setup in Init runs only once the entry
 * spawns inside the visible band. Tapping the button starts the payment for the entry's payid and
 * sends analytics for three known ids. The pay callback credits moneydata.num gold when the
 * returned id matches. Listeners exist only after spawn, so OnDestroy removes them only then.
 */
using UnityEngine;

public class diamondshop : UIDragItem {

    private int data;
    private UILabel mTopNum;
    private GameObject mRecom;
    private AsynTexture mIcon;
    private GameObject mBtn;
    private Transform mFont;
    private MoneyData moneydata;
    private Transform mEffect;
    private int mPrice;
    private int mFirst;
    private int mSec;

    public static diamondshop CreateDiamond(int _data, DragItemData _Parameter)
    {
        diamondshop data = new diamondshop();
        // Must be set before CreatDragItem, because Start may spawn at once and Init reads data.
        data.data = _data;
        data.CreatDragItem(_Parameter);
        return data;

    }

    public override void Init()
    {
        base.Init();
        mTopNum = eg.FindChild("num").GetComponent<UILabel>();
        mIcon = eg.FindChild("icon").GetComponent<AsynTexture>();
        mRecom = eg.FindChild("bg/bg5").gameObject;
        mBtn = eg.FindChild("on/btn").gameObject;
        mFont = eg.FindChild("on/btn/font");
        mEffect = eg.FindChild("effect");
        moneydata = ConfigManager.Instance.MoneyConfigClass.GetMoneyData(data);
        string numdiamond = TextItemManager.getInstance().GetText("numdiamond");
        mTopNum.text = string.Format(numdiamond,moneydata.num);
        mRecom.SetActive(false);
        mEffect.gameObject.SetActive(false);
        // Entries with id 213 or 214 show the effect and the bg5 badge. Every other entry hides
        // both.
        if (moneydata.id == 213 || moneydata.id == 214)
        {
            mEffect.gameObject.SetActive(true);
            mRecom.SetActive(true);
        }
        
        mIcon.SetData(moneydata.icon, Vector3.one);
        mPrice = moneydata.rmb;
        // The price is drawn with digit sprites named "v0" plus the digit. 128 gives v01, v02 and
        // v08. 30 gives v03 and v00 and hides the third sprite. 6 gives v06, moves it to x = 20
        // and hides the other two. Prices of four or more digits fall into the last branch, so rmb
        // must stay below 1000.
        if (mPrice.ToString().Length == 3)
        {
            mFirst = mPrice / 100;
            mFont.transform.FindChild(0 + string.Empty).GetComponent<UISprite>().spriteName = "v0" + mFirst;
            mSec = mPrice / 10 % 10;
            mFont.transform.FindChild(1 + string.Empty).GetComponent<UISprite>().spriteName = "v0" + mSec;
            mFont.transform.FindChild(2 + string.Empty).GetComponent<UISprite>().spriteName = "v0" + mPrice % 10;
            mFont.transform.FindChild(2 + string.Empty).gameObject.SetActive(true);
        }
        else if (mPrice.ToString().Length == 2)
        {
            mFirst = mPrice / 10;
            mFont.transform.FindChild(0 + string.Empty).GetComponent<UISprite>().spriteName = "v0" + mFirst;
            mSec = mPrice % 10;
            mFont.transform.FindChild(1 + string.Empty).GetComponent<UISprite>().spriteName = "v0" + mSec;
            mFont.transform.FindChild(2 + string.Empty).gameObject.SetActive(false);
        }
        else
        {
            mFirst = mPrice;
            mFont.transform.FindChild(0 + string.Empty).GetComponent<UISprite>().spriteName = "v0" + mFirst;
            mFont.transform.FindChild(0 + string.Empty).transform.localPosition = new Vector3(20,0,0);
            mFont.transform.FindChild(1 + string.Empty).gameObject.SetActive(false);
            mFont.transform.FindChild(2 + string.Empty).gameObject.SetActive(false);
        }
        RiseventListener();
    }

    private void RiseventListener()
    {
        UIEventListener.Get(mBtn).onClick = ShopBtn;
        IClientEventManager.ClientDispatcher.AddEventListener("Event_PayCallBack", OnPayCallBack);
    }
    private void RemoveListener()
    {
        UIEventListener.Get(mBtn).onClick = null;
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_PayCallBack", OnPayCallBack);
    }
    private void OnPayCallBack(System.Object obj)
    {
        string id = (string)obj;
        Debug.LogError(moneydata.payid+"   "+id);
        // Every spawned entry receives every pay result. Each entry whose payid matches credits
        // its own num.
        if (IAPPropID.IDContrains(moneydata.payid, id))
        {
            Debug.LogError("id:" + id);
            Confirm();
        }
    }
    private void ShopBtn(GameObject go)
    {
        // Gold is not credited here. Confirm runs only from the pay callback.
        DXIGame.Pay(moneydata.payid);
        if (moneydata.payid == "Gold_70")
        {
            DCEvent.onEvent("buy_gold_70");
            CSharpRoot.Instance.SendEventNew(UmEventDefine.buy_gold_70);
        }
        if (moneydata.payid == "Gold_300")
        {
            DCEvent.onEvent("buy_gold_300");
            CSharpRoot.Instance.SendEventNew(UmEventDefine.buy_gold_300);
        }
        if (moneydata.payid == "Gold_500")
        {
            DCEvent.onEvent("buy_gold_500");
            CSharpRoot.Instance.SendEventNew(UmEventDefine.buy_gold_500);
        }
    }
    private void Confirm()
    {
        ServiceManager.ServiceScene.GetMainRole().AddGold(moneydata.num);
        DiamondShopController.getInstance().PlayBuySuccessedSound();
    }
    private void Cancel()
    {

    }

    public override void OnDestroy()
    {
        // Listeners are added in Init, which runs only on spawn, so an entry that never spawned
        // has none to remove.
        if (isSpawn)
            RemoveListener();
        base.OnDestroy();
    }

    

}
