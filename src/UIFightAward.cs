/*
 * A reward-offer popup tied to the "Win_Charge" payment. InitUI reads the charge entry chosen by
 * FightAwardController. It fills up to six item slots from that entry's items string and totals
 * the gold and coin it contains. OK only starts the payment. The pay callback, on a matching id,
 * credits the totals and the stored item entries and then closes the popup. Close only closes and
 * sends an event. The pay listener is added in InitUI and removed in Destroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFightAward : UIBase {

    GameObject mClose;
    GameObject mOk;
    /// <summary>
    /// The entry's price, shown through the "relive_charge" format text.
    /// </summary>
    float mSale;
    UILabel mLabelMoney;

    /// <summary>
    /// Totals of the type 2 and type 1 entries. Repeated entries of a type add up, and each total
    /// is granted once on payment.
    /// </summary>
    int mCoin;
    int mGold;
    /// <summary>
    /// Raw "type,id,count" strings for entries of any other type. They are replayed into
    /// ServiceManager.AddItem on payment.
    /// </summary>
    List<string> mItems;
    List<Transform> mItemsList;

    private GameObject shou;
    private GameObject quan;
    public override void OnInit()
    {
        base.OnInit();
        InitUI();
    }
    
    private void InitUI()
    {
        mClose = transform.FindChild("content/CC/btnclose").gameObject;
        mOk = transform.FindChild("content/CC/btnok").gameObject;
        mLabelMoney = transform.FindChild("content/CC/LabelMoney").GetComponent<UILabel>();

        shou = transform.FindChild("content/CC/shou").gameObject;
        quan = transform.FindChild("content/CC/quan").gameObject;

        RigEventListener();
        SetShou();
        SetQuan();
        mItems = new List<string>();
        mItemsList = new List<Transform>();
        // Finds slots item1 to item6. Entry i of the items string fills slot i, so the config may
        // list at most six entries. Slots without an entry keep their prefab state.
        for (int i = 1; i < 7;i++)
        {
            Transform ta = transform.FindChild("content/CC/item" + i);
            mItemsList.Add(ta);
        }
        int id = FightAwardController.getInstance().GetId();
        ChargeData chargedata = ConfigManager.Instance.ChargeConfigClass.GetChargeData(id);
        string items = chargedata.items;
        // Example: "1,0,100;2,0,5000;3,17,2" puts 100 gold with the effect in slot 1, 5000 coin
        // without it in slot 2, and 2 of item 17 with its configured icon in slot 3. This gives
        // mGold = 100 and mCoin = 5000.
        string[] items1 = items.Split(';');
        for (int index = 0; index < items1.Length;index++ )
        {
            string[] items2 = items1[index].Split(',');
            // Field 0 picks the kind and field 2 is the amount shown and granted. Field 1 is read
            // only for other kinds, as the item id.
            if (int.Parse(items2[0]) == 1)
            {
                mGold += int.Parse(items2[2]);
                mItemsList[index].FindChild("Texture 1").GetComponent<AsynTexture>().SetData("force/icons/item/gold", Vector3.one);
                mItemsList[index].FindChild("Label").GetComponent<UILabel>().text = items2[2];
                mItemsList[index].FindChild("effect").gameObject.SetActive(true);
            }
            else if (int.Parse(items2[0]) == 2)
            {
                mCoin += int.Parse(items2[2]);
                mItemsList[index].FindChild("Texture 1").GetComponent<AsynTexture>().SetData("force/icons/item/coin", Vector3.one);
                mItemsList[index].FindChild("Label").GetComponent<UILabel>().text = items2[2];
                mItemsList[index].FindChild("effect").gameObject.SetActive(false);
            }
            else
            {
                mItems.Add(items1[index]);
                int id1 = int.Parse(items2[1]);
                ItemsData item = ConfigManager.Instance.ItemsConfigClass.GetItemData(id1);
                mItemsList[index].FindChild("Texture 1").GetComponent<AsynTexture>().SetData(item.icon,Vector3.one);
                mItemsList[index].FindChild("Label").GetComponent<UILabel>().text = items2[2];
                mItemsList[index].FindChild("effect").gameObject.SetActive(true);
            }
        }
        mSale = chargedata.sale;
        string ss = TextItemManager.getInstance().GetText("relive_charge");
        LHelp.SetWhiteBlackBtn(GameConfig.GetWhite(), mOk.transform.FindChild("close/close 1").GetComponent<UISprite>());
        mLabelMoney.text = string.Format(ss, mSale.ToString());
                
    }
    private void RigEventListener()
    {
        UIEventListener.Get(mClose).onClick = OnClickClose;
        UIEventListener.Get(mOk).onClick = OnClickOk;
        IClientEventManager.ClientDispatcher.AddEventListener("Event_PayCallBack", OnPayCallBack);
    }
    private void RemoveEventListener()
    {
        UIEventListener.Get(mClose).onClick = null;
        UIEventListener.Get(mOk).onClick = null;
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_PayCallBack", OnPayCallBack);
    }
    private void SetShou()
    {
        // Any value other than "0" or "1" leaves the object as the prefab set it.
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
            // Unlike SetShou, any value other than "1" hides the object, and a missing object is
            // allowed.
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
    private void OnClickClose(GameObject go)
    {
        UIManager.CloseUI("force/ui/fightherosui/fightawardui");
        CSharpRoot.Instance.SendEvent("event_003");
    }
    private void OnPayCallBack(System.Object obj)
    {
        string id = (string)obj;
        Debug.Log("UIFightAward_OnPayCallBack_id" + id);
        // Every dispatched payment result reaches this popup. Only ids matching "Win_Charge" grant
        // anything.
        if (IAPPropID.IDContrains("Win_Charge", id))
        {
            ServiceManager.ServiceScene.GetMainRole().AddCoin(mCoin);
            ServiceManager.ServiceScene.GetMainRole().AddGold(mGold);
            if (mItems != null)
            {
                for (int i = 0; i < mItems.Count; i++)
                {
                    string[] iItems = mItems[i].Split(',');
                    // Fields 1 and 2 of each stored entry are the item id and the count.
                    ServiceManager.AddItem(int.Parse(iItems[1]), int.Parse(iItems[2]));
                }
            }
            UIManager.CloseUI("force/ui/fightherosui/fightawardui");
        }
    }
    private void OnClickOk(GameObject go)
    {
        // Rewards are not granted here. They wait for the pay callback.
        DXIGame.Pay("Win_Charge");
        CSharpRoot.Instance.SendEvent("event_004");
        DCEvent.onEvent("Win_Charge");
        CSharpRoot.Instance.SendEventNew(UmEventDefine.Win_Charge);
    }
    public override void Destroy()
    {
        base.Destroy();
        RemoveEventListener();
        mClose = null;
        mOk = null;
    }
}
