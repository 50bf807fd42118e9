/*
 * Builds one shop recommendation card from a shop config row and handles buying what it offers.
 * CreateRecommend stores an id, and Init looks up the card's child widgets, reads the ShopsData
 * row for that id, and picks a filler by the row's tab (1 hero, 2 equipment, 4 gem, 5 prop) that
 * sets the icon, name, a five-sprite number readout, the price and, per tab, the quality frame and
 * stars. The same integer is also used as the hero, item and NPC id in the other lookups. Clicking
 * the buy button runs ShopBtn, which compares prices with the main role's balances and opens a
 * dialog whose callbacks (confirm, propconfirm, coinshop, goldshop) finish the purchase or route
 * to a top-up view. Clicking the icon opens a detail view.
 */
using UnityEngine;
using Force;
using System.Collections.Generic;

public class ShopRecommend : UIDragItem 
{
    /// <summary>
    /// One id used as the shop row key and, depending on tab, as the hero id, item id or NPC id in
    /// every lookup below.
    /// </summary>
    private int data;
    private UISprite mTopLbg;
    private UISprite mTopRbg;
    private UISprite mCenterbg;
    private UISprite mBtmLbg;
    private UISprite mBtmRbg;
    private UISprite mFightPic;
    private UISprite mFightPicAttack;
    private UISprite mFightPicBlood;
    private Transform mFights;
    /// <summary>
    /// Five digit sprites for the number readout; index 0 holds child "4" and index 4 holds child
    /// "0", so array order is the reverse of the child names.
    /// </summary>
    private UISprite[] mFight;
    private AsynTexture mIcon;
    private UILabel mName;
    private UISprite mSalepic;
    private UILabel mSalenum;
    private UISprite mNaturedi;
    private UISprite mNature;
    /// <summary>
    /// Six star objects in order star1..star6; ShowStar turns on a prefix of this list.
    /// </summary>
    private List<GameObject> mStars;
    private GameObject mShopBtn;
    private GameObject mShopBtnOff;
    private GameObject mHot;
    /// <summary>
    /// Row read once in Init and reused by confirm and OpenInfo to pick the tab; confirm re-reads
    /// it for tabs 2 and 4 before charging.
    /// </summary>
    private ShopsData shopsdata;

    /// <summary>
    /// data is assigned before CreatDragItem because Init reads it for the shop, hero and item
    /// lookups.
    /// </summary>
    public static ShopRecommend CreateRecommend(int _data, DragItemData _Parameter)
    {
        ShopRecommend dragItem = new ShopRecommend();
        dragItem.data = _data;
        dragItem.CreatDragItem(_Parameter);
        return dragItem;
    }

    public override void Init()
    {
        base.Init();
        mTopLbg = eg.FindChild("content/kuangbg/top/l").GetComponent<UISprite>();
        mTopRbg = eg.FindChild("content/kuangbg/top/r").GetComponent<UISprite>();
        mCenterbg = eg.FindChild("content/kuangbg/centre").GetComponent<UISprite>();
        mBtmLbg = eg.FindChild("content/kuangbg/btm/l").GetComponent<UISprite>();
        mBtmRbg = eg.FindChild("content/kuangbg/btm/r").GetComponent<UISprite>();
        mFightPic = eg.FindChild("content/kuangbg/font").GetComponent<UISprite>();
        mFightPicAttack = eg.FindChild("content/kuangbg/font1").GetComponent<UISprite>();
        mFightPicBlood = eg.FindChild("content/kuangbg/font2").GetComponent<UISprite>();
        mIcon = eg.FindChild("content/head/icon").GetComponent<AsynTexture>();
        mName = eg.FindChild("content/kuangbg/name").GetComponent<UILabel>();  
        mSalepic = eg.FindChild("content/btn/bg2").GetComponent<UISprite>();
        mSalenum = eg.FindChild("content/btn/goldnum").GetComponent<UILabel>();
        mNaturedi = eg.FindChild("content/kuangbg/nature").GetComponent<UISprite>();
        mNature = eg.FindChild("content/kuangbg/nature/nature").GetComponent<UISprite>();
        // The buy button and its disabled twin are swapped rather than toggled through a flag;
        // every ownership or purchase check shows exactly one of them.
        mShopBtn = eg.FindChild("content/btn").gameObject;
        mShopBtnOff = eg.FindChild("content/btnoff").gameObject;
        mHot = eg.FindChild("content/hot").gameObject;
        
        mStars = new List<GameObject>();
        mStars.Add(eg.FindChild("content/stars/star1").gameObject);
        mStars.Add(eg.FindChild("content/stars/star2").gameObject);
        mStars.Add(eg.FindChild("content/stars/star3").gameObject);
        mStars.Add(eg.FindChild("content/stars/star4").gameObject);
        mStars.Add(eg.FindChild("content/stars/star5").gameObject);
        mStars.Add(eg.FindChild("content/stars/star6").gameObject);
        // Filled from child "4" down to "0", so SetFight's index i addresses child 4 - i.
        mFight = new UISprite[5];
        mFights = eg.FindChild("content/kuangbg/fightnum");
        mFight[0] = eg.FindChild("content/kuangbg/fightnum/4").GetComponent<UISprite>();
        mFight[1] = eg.FindChild("content/kuangbg/fightnum/3").GetComponent<UISprite>();
        mFight[2] = eg.FindChild("content/kuangbg/fightnum/2").GetComponent<UISprite>();
        mFight[3] = eg.FindChild("content/kuangbg/fightnum/1").GetComponent<UISprite>();
        mFight[4] = eg.FindChild("content/kuangbg/fightnum/0").GetComponent<UISprite>();

        // The button state is reset before the tab fillers run, because IsHaveHero and
        // IsHaveEquipment may switch it to the disabled twin afterwards.
        mShopBtn.SetActive(true);
        mShopBtnOff.SetActive(false);
        shopsdata = ConfigManager.Instance.ShopConfigClass.getShopsData(data);
        mHot.SetActive(shopsdata.hot == 1);
        // Tabs other than 1, 2, 4 and 5 leave the card unfilled; the listeners below are still
        // registered for them.
        if (shopsdata.tab == 1)
        {
            HeroInfo();
            mNaturedi.gameObject.SetActive(true);
            mNature.gameObject.SetActive(true);
        }
        else if (shopsdata.tab == 2)
        {
            EquipmentInfo();
            mNaturedi.gameObject.SetActive(false);
            mNature.gameObject.SetActive(false);
        }
        else if(shopsdata.tab == 4)
        {
            GemInfo();
            mNaturedi.gameObject.SetActive(false);
            mNature.gameObject.SetActive(false);
        }
        else if (shopsdata.tab == 5)
        {
            PropInfo();
            mNaturedi.gameObject.SetActive(false);
            mFightPic.gameObject.SetActive(false);
            mFights.gameObject.SetActive(false);
            mNature.gameObject.SetActive(false);
        }
        else
        {
            
        }
        // Listeners go on last, after the tab filler has set up mIcon.
        RisEventListener();
    }

    private void HeroInfo()
    {
        mFightPic.gameObject.SetActive(true);
        mFightPicAttack.gameObject.SetActive(false);
        mFightPicBlood.gameObject.SetActive(false);
        HeroData hero = ConfigManager.Instance.HeroConfigClass.GetHeroData(data);

        mIcon.ClearData();
        mIcon.SetData(hero.shopicon, Vector3.one);
        mName.text = hero.name;
        // Power is derived from the hero's attack and hp through LHelp and shown as the card's
        // number.
        int fight = LHelp.GetHeroPower(hero.attack, hero.hp);
        // Shifts the readout left by 17 units per digit short of five: a power of 123 has 3
        // digits, so j = 2 and k = 34. A six-digit value gives j = -1 and moves it right by 17.
        int j = 5 - fight.ToString().Length;
        int k = j * 17;
        mFights.localPosition = new Vector3(mFights.localPosition.x - k, mFights.localPosition.y, mFights.localPosition.z);
        SetFight("gj",LabelHelp.ParseNum(fight));
        mNature.spriteName = LHelp.GetNatualSpriteName(hero.natural);
        // The coin amount is turned into a string and compared with "0": a row with coin 0 shows
        // the diamond sprite with the gold amount, any other coin value shows the gold sprite with
        // the coin amount.
        if ((string.Empty + shopsdata.coin) == "0")
        {
            mSalepic.spriteName = "diamond";
            mSalenum.text = string.Empty + shopsdata.gold;
        }
        else
        {
            mSalepic.spriteName = "gold";
            mSalenum.text = string.Empty + shopsdata.coin;
        }
        int quality = hero.quality;
        mTopLbg.spriteName = LHelp.GetQualityTopSpriteName(quality);
        mTopRbg.spriteName = LHelp.GetQualityTopSpriteName(quality);
        mCenterbg.spriteName = LHelp.GetQualityCentreSpriteName(quality);
        mBtmLbg.spriteName = LHelp.GetQualityBtmSpriteName(quality);
        mBtmRbg.spriteName = LHelp.GetQualityBtmSpriteName(quality);
        // The same quality number picks the frame sprites and the star count.
        ShowStar(quality);
        // Runs after the price setup so a hero already in the role's NPC list ends with the
        // disabled button.
        IsHaveHero();
    }
    private void EquipmentInfo()
    {
        mFightPic.gameObject.SetActive(false);
        // The "as" cast gives null when the item is not an EquitmentData, and the subtype read
        // below then throws, so tab 2 rows must point at equipment items.
        EquitmentData equipment = ConfigManager.Instance.ItemsConfigClass.GetItemData(data) as EquitmentData;
        // Subtype 1 shows the attack label and 2 the blood label; any other subtype leaves both as
        // they were.
        if (equipment.subtype == 1)
        {
            mFightPicAttack.gameObject.SetActive(true);
            mFightPicBlood.gameObject.SetActive(false);
        }
        else if (equipment.subtype == 2)
        {
            mFightPicAttack.gameObject.SetActive(false);
            mFightPicBlood.gameObject.SetActive(true);
        }


        mIcon.ClearData();
        mIcon.SetData(equipment.cardmode, Vector3.one);
        mName.text = equipment.name;
        // Only the first base property's value is shown; baseprops needs at least one entry.
        int value = equipment.baseprops[0].PropValue;
        int j = 5 - value.ToString().Length;
        int k = j * 17;
        mFights.localPosition = new Vector3(mFights.localPosition.x-k , mFights.localPosition.y, mFights.localPosition.z);
        SetFight("gj",LabelHelp.ParseNum(value));
        // Init already shows mHot for a hot row, so this only reasserts it.
        if (shopsdata.hot == 1)
        {
            mHot.SetActive(true);
        }
        
        if ((string.Empty + shopsdata.coin) == "0")
        {
            mSalepic.spriteName = "diamond";
            mSalenum.text = string.Empty + shopsdata.gold;
        }
        else
        {
            mSalepic.spriteName = "gold";
            mSalenum.text = string.Empty + shopsdata.coin;
        }
        int quality = equipment.quality;
        mTopLbg.spriteName = LHelp.GetQualityTopSpriteName(quality);
        mTopRbg.spriteName = LHelp.GetQualityTopSpriteName(quality);
        mCenterbg.spriteName = LHelp.GetQualityCentreSpriteName(quality);
        mBtmLbg.spriteName = LHelp.GetQualityBtmSpriteName(quality);
        mBtmRbg.spriteName = LHelp.GetQualityBtmSpriteName(quality);
        ShowStar(quality);
        IsHaveEquipment();
    }

    /// <summary>
    /// Fills a tab 4 card; unlike equipment there is no ownership check, so the buy button stays
    /// enabled.
    /// </summary>
    private void GemInfo()
    {
        mFightPic.gameObject.SetActive(false);
        // A direct cast, so an item that is not a PropData throws InvalidCastException here.
        PropData gemData = (PropData) ConfigManager.Instance.ItemsConfigClass.GetItemData(data);
        // Subtypes 1, 2 and 3 get the blood label; every other subtype gets the attack label.
        if (gemData.subtype == 1 || gemData.subtype == 2 || gemData.subtype == 3)
        {
            mFightPicBlood.gameObject.SetActive(true);
            mFightPicAttack.gameObject.SetActive(false);
        }
        else
        {
            mFightPicBlood.gameObject.SetActive(false);
            mFightPicAttack.gameObject.SetActive(true);
        }


        mIcon.ClearData();
        mIcon.SetData(gemData.cardmode, Vector3.one);
        // Gem icons are forced to a 200 by 200 widget size after the texture is assigned.
        mIcon.GetComponent<UIWidget>().SetDimensions(200, 200);
        mName.text = gemData.name;
        int value = gemData.value;
        int j = 5 - value.ToString().Length;
        int k = j * 17;
        mFights.localPosition = new Vector3(mFights.localPosition.x-k , mFights.localPosition.y, mFights.localPosition.z);
        SetFight("gj",LabelHelp.ParseNum(value));
        
        if ((string.Empty + shopsdata.coin) == "0")
        {
            mSalepic.spriteName = "diamond";
            mSalenum.text = string.Empty + shopsdata.gold;
        }
        else
        {
            mSalepic.spriteName = "gold";
            mSalenum.text = string.Empty + shopsdata.coin;
        }
        int quality = gemData.quality;
        mTopLbg.spriteName = LHelp.GetQualityTopSpriteName(quality);
        mTopRbg.spriteName = LHelp.GetQualityTopSpriteName(quality);
        mCenterbg.spriteName = LHelp.GetQualityCentreSpriteName(quality);
        mBtmLbg.spriteName = LHelp.GetQualityBtmSpriteName(quality);
        mBtmRbg.spriteName = LHelp.GetQualityBtmSpriteName(quality);
        ShowStar(quality);
    }


    /// <summary>
    /// Fills a tab 5 card: icon, name, price and stars only, with no number readout and no quality
    /// frame sprites.
    /// </summary>
    private void PropInfo()
    {
        mFightPic.gameObject.SetActive(false);
        mFightPicAttack.gameObject.SetActive(false);
        mFightPicBlood.gameObject.SetActive(false);
        PropData propData = (PropData) ConfigManager.Instance.ItemsConfigClass.GetItemData(data);
        
        mIcon.ClearData();
        mIcon.SetData(propData.cardmode, Vector3.one);
        mName.text = propData.name;
        
        if ((string.Empty + shopsdata.coin) == "0")
        {
            mSalepic.spriteName = "diamond";
            mSalenum.text = string.Empty + shopsdata.gold;
            
        }
        else
        {
            mSalepic.spriteName = "gold";
            mSalenum.text = string.Empty + shopsdata.coin;
        }
        int quality = propData.quality;
        ShowStar(quality);
    }

    /// <summary>
    /// Turns on the first starnum entries of the six stars and never turns any off; zero or a
    /// negative value shows none, and a value above six runs past the list.
    /// </summary>
    private void ShowStar(int starnum)
    {
        for (int i = 0; i < starnum; i++)
        {
            mStars[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hides trailing digit sprites from index 4 down while the matching entry parses to 0,
    /// stopping at the first non-zero one, then names each still-active sprite head plus its digit.
    /// With nums "1","2","3","0","0", sprites 4 and 3 are hidden and 0..2 become gj1, gj2, gj3.
    /// Each entry of num.nums must parse as an int.
    /// </summary>
    public void SetFight(string head, NumHelp num)
    {
        for (int i =4; i >= 0; i--)
        {
            if (int.Parse(num.nums[i]) == 0)
            {
                mFight[i].gameObject.SetActive(false);
            }
            else
            {
                break;
            }
        }
        for (int i = 0; i <= 4; i++)
        {
            // Hidden sprites are skipped here and are never reactivated by this method.
            if (mFight[i].gameObject.activeSelf)
            {
                mFight[i].spriteName = head + num.nums[i];
            }
            
        }
    }

    /// <summary>
    /// Scans the main role's NPCs for one whose npcId equals data; a match swaps in the disabled
    /// button, and no match leaves the state Init set.
    /// </summary>
    private void IsHaveHero()
    {
        List<NpcObject> npcs = ServiceManager.ServiceScene.GetMainRole().GetNpcs();

        for (int i = 0; i < npcs.Count; i++)
        {
            if (npcs[i].npcId == data)
            {
                mShopBtn.SetActive(false);
                mShopBtnOff.SetActive(true);
            }
        }
    }

    private void IsHaveEquipment()
    {
        // Type 2 items are compared by itemid against data; any match disables the buy button.
        List<ItemObject> itemList = ServiceManager.ServiceScene.GetMainRole().GetItemsByType(2);
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].itemid == data)
            {
                mShopBtn.SetActive(false);
                mShopBtnOff.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Registers the click handlers; RemoveListener undoes exactly these two.
    /// </summary>
    private void RisEventListener()
    {
        UIEventListener.Get(mShopBtn).onClick = ShopBtn;
        UIEventListener.Get(mIcon.gameObject).onClick = OpenInfo;
    }

    private void RemoveListener()
    {
        UIEventListener.Get(mShopBtn).onClick = null;
        UIEventListener.Get(mIcon.gameObject).onClick = null;
    }

    /// <summary>
    /// Reloads the row and reads both balances on every click, so prices and balances are current
    /// at click time.
    /// </summary>
    private void ShopBtn(GameObject go)
    {
        ShopsData shop = ConfigManager.Instance.ShopConfigClass.getShopsData(data);
        int coin = ServiceManager.ServiceScene.GetMainRole().GetCoin();
        int gold = ServiceManager.ServiceScene.GetMainRole().GetGold();
        // Tab 5 compares only the gold price, because quantity is chosen later in the buy dialog
        // and propconfirm checks the multiplied total.
        if (shop.tab == 5)
        {
            if (shop.gold <= gold)
            {
                MsgBuyController.getInstance().SetContent(data, 0, this.propconfirm, this.cancel);
                MsgBuyController.getInstance().InitUI();
            }
            else if (GameConfig.GetmNum() == 1)
            {
                // Both charge-diamond types show the same not-enough-diamond box leading to
                // goldshop; other types do nothing.
                if (GameConfig.GetChargeDiamondType() == 1)
                {
                    string info = TextItemManager.getInstance().GetText("notenoughdiamond");
                    MsgBoxController.getInstance().SetContent(info, this.goldshop, this.cancel);
                    MsgBoxController.getInstance().InitUI();    
                }
                else if (GameConfig.GetChargeDiamondType() == 2)
                {
                    string info = TextItemManager.getInstance().GetText("notenoughdiamond");
                    MsgBoxController.getInstance().SetContent(info, this.goldshop, this.cancel);
                    MsgBoxController.getInstance().InitUI(); 
                }
                
            }
            else if (GameConfig.GetmNum() == 0)
            {
                string str = TextItemManager.getInstance().GetText("gold_error");
                MsgHintController.getInstance().Hint(str + "请到商城购买！！！");
            }
        }
        else if (shop.coin <= coin && shop.gold <= gold)
        {
            string info = TextItemManager.getInstance().GetText("confirmshop");
            MsgBoxController.getInstance().SetContent(info, this.confirm, this.cancel);
            MsgBoxController.getInstance().InitUI();
        }
        else if (shop.coin > coin)
        {
            if (GameConfig.GetmNum() == 1)
            {
                if (GameConfig.GetChargeCoinType() == 1)
                {
                    // Charge-coin type 1 opens the top-up view directly with type 2, while type 2
                    // asks first through a box whose OK calls coinshop.
                    NotDiamondshopController.getInstance().SetType(2);
                    NotDiamondshopController.getInstance().InitUI();
                }
                else if (GameConfig.GetChargeCoinType() == 2)
                {
                    string info = TextItemManager.getInstance().GetText("notenoughgold");
                    MsgBoxController.getInstance().SetContent(info, this.coinshop, this.cancel);
                    MsgBoxController.getInstance().InitUI();
                }
                
            }
            else if (GameConfig.GetmNum() == 0)
            {
                string str = TextItemManager.getInstance().GetText("notenoughgold");
                MsgHintController.getInstance().Hint(str + "请到商城购买！！！");
            }
        }
        else if (shop.gold > gold)
        {
            if (GameConfig.GetmNum() == 0)
            {
                string str = TextItemManager.getInstance().GetText("gold_error");
                MsgHintController.getInstance().Hint(str + "请到商城购买！！！");
            }
            else if (GameConfig.GetmNum() == 1)
            {
                // Here diamond type 1 opens the top-up view directly with type 1, unlike tab 5,
                // which always shows the box first.
                if (GameConfig.GetChargeDiamondType() == 1)
                {
                    NotDiamondshopController.getInstance().SetType(1);
                    NotDiamondshopController.getInstance().InitUI();  
                }
                else if (GameConfig.GetChargeDiamondType() == 2)
                {
                    string info = TextItemManager.getInstance().GetText("notenoughdiamond");
                    MsgBoxController.getInstance().SetContent(info, this.goldshop, this.cancel);
                    MsgBoxController.getInstance().InitUI();    
                }
            }
        }
    }

    /// <summary>
    /// Confirmation callback for tabs 1, 2 and 4; it does not re-read balances and relies on the
    /// check ShopBtn made before opening the box. Other tabs do nothing.
    /// </summary>
    private void confirm()
    {
        if (shopsdata.tab == 1)
        {
            string info = TextItemManager.getInstance().GetText("Shoppingwin");
            MsgHintController.getInstance().ShopHint(info);
            mShopBtn.SetActive(false);
            mShopBtnOff.SetActive(true);
            // Both prices are subtracted by adding their negatives; for a row with coin 0 only the
            // gold balance changes.
            ServiceManager.ServiceScene.GetMainRole().AddCoin(-shopsdata.coin);
            ServiceManager.ServiceScene.GetMainRole().AddGold(-shopsdata.gold);
            
            ShopController.getInstance().PlayBuySuccessedSound();
          
            // The hero id is added as an NPC, so IsHaveHero will disable this card's button on
            // later builds.
            ServiceManager.AddNPC(data);
            ServiceManager.CheckUserTask(6);
            // Reports the purchase with the id, a category label, count 1 and the gold price.
            DCItem.buy(data.ToString(), "英雄", 1, shopsdata.gold, "钻石");
        }
        else if (shopsdata.tab == 2)
        {
            string info = TextItemManager.getInstance().GetText("Shoppingwin");
            MsgHintController.getInstance().ShopHint(info);
            mShopBtn.SetActive(false);
            mShopBtnOff.SetActive(true);
            // The row is re-read before charging so the deducted amounts come from the current
            // config row.
            shopsdata = ConfigManager.Instance.ShopConfigClass.getShopsData(data);
            ServiceManager.ServiceScene.GetMainRole().AddCoin(-shopsdata.coin);
            ServiceManager.ServiceScene.GetMainRole().AddGold(-shopsdata.gold);
            ServiceManager.AddItem(data, 1);
            CSharpRoot.Instance.BuyItem(data.ToString(), 1, 10.0f);
            DCItem.buy(data.ToString(), "装备", 1, shopsdata.gold, "钻石");
            // Equipment purchases check user tasks 5 and 7; gem purchases below check only 5 and
            // hero purchases only 6.
            ServiceManager.CheckUserTask(5);
            ServiceManager.CheckUserTask(7);
            ShopController.getInstance().PlayBuySuccessedSound();
        }
        else if(shopsdata.tab == 4)
        {
            // Gem purchases do not swap the buttons, so the card stays buyable after a purchase.
            string info = TextItemManager.getInstance().GetText("Shoppingwin");
            MsgHintController.getInstance().ShopHint(info);
            shopsdata = ConfigManager.Instance.ShopConfigClass.getShopsData(data);
            ServiceManager.ServiceScene.GetMainRole().AddCoin(-shopsdata.coin);
            ServiceManager.ServiceScene.GetMainRole().AddGold(-shopsdata.gold);
            ServiceManager.AddItem(data, 1);
            CSharpRoot.Instance.BuyItem(data.ToString(), 1, 10.0f);
            DCItem.buy(data.ToString(), "宝石", 1, shopsdata.gold, "钻石");
            ServiceManager.CheckUserTask(5);
            ShopController.getInstance().PlayBuySuccessedSound();
        }
    }

    /// <summary>
    /// Callback from the quantity dialog. The incoming id is replaced by data, so only num from the
    /// dialog is used.
    /// </summary>
    private void propconfirm(int id, int num)
    {
        id = data;
        ShopsData shop = ConfigManager.Instance.ShopConfigClass.getShopsData(data);
        int coin = ServiceManager.ServiceScene.GetMainRole().GetCoin();
        int gold = ServiceManager.ServiceScene.GetMainRole().GetGold();
        // Prices scale with quantity: a row with coin 0 and gold 20 bought 3 times needs 60 gold
        // and no coin.
        int needcoin = shop.coin * num;
        int needgold = shop.gold * num;
        // Both scaled totals must be covered; otherwise nothing is charged and the
        // not-enough-diamond box opens.
        if (needcoin <= coin && needgold <= gold)
        {
            string info = TextItemManager.getInstance().GetText("Shoppingwin");
            MsgHintController.getInstance().ShopHint(info);
            ServiceManager.ServiceScene.GetMainRole().AddCoin(-needcoin);
            ServiceManager.ServiceScene.GetMainRole().AddGold(-needgold);
            ServiceManager.AddItem(id, num);
            CSharpRoot.Instance.BuyItem(id.ToString(), 1, 10.0f);
            DCItem.buy(data.ToString(),"钻石",1, shop.sales, "CNY");
            ShopController.getInstance().PlayBuySuccessedSound();
        }
        else
        {
            string info = TextItemManager.getInstance().GetText("notenoughdiamond");
            MsgBoxController.getInstance().SetContent(info, this.goldshop, this.cancel);
            MsgBoxController.getInstance().InitUI();
        }
    }

    /// <summary>
    /// Routes the coin top-up by charge-coin type; values other than 1 and 2 do nothing.
    /// </summary>
    private void coinshop()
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
    }

    /// <summary>
    /// Routes the diamond top-up by charge-diamond type; values other than 1 and 2 do nothing.
    /// </summary>
    private void goldshop()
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
    }
    /// <summary>
    /// No-op handler passed as the cancel callback to every dialog opened here.
    /// </summary>
    private void cancel()
    {

    }
    /// <summary>
    /// Opens a detail view for tabs 1, 2 and 4, passing data as the id; tab 5 and other tabs ignore
    /// the click.
    /// </summary>
    private void OpenInfo(GameObject go)
    {
        if (shopsdata.tab == 1)
        {
            HeroDetailController.getInstance().SetType(4);
            HeroDetailController.getInstance().SetData(data);
            HeroDetailController.getInstance().InitUi();
        }
        else if (shopsdata.tab == 2)
        {
            EquitmentDetailController.getInstance().SetType(4);
            EquitmentDetailController.getInstance().SetData(data);
            EquitmentDetailController.getInstance().InitUi();
        }
        else if(shopsdata.tab == 4)
        {
            PropDetailController.getInstance().SetType(1);
            PropDetailController.getInstance().SetData(data);
            PropDetailController.getInstance().InitUi();
        }
    }


    public override void OnDestroy()
    {
        // Cleanup runs only when isSpawn is set.
        if (isSpawn)
        {
            // Listeners are removed before the fields are nulled, because RemoveListener reads
            // mShopBtn and mIcon.
            RemoveListener();
            mName = null;
            mSalepic = null;
            mSalenum = null;
            mStars.Clear();
            mStars = null;
            mNature = null;
            mShopBtn = null;
        }
        base.OnDestroy();
    }
}
