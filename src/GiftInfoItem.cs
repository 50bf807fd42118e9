/*
 * Builds one gift-pack entry in the charge shop screen from config data, and handles its purchase.
 * CreateItem stores the shop id and the root object, then Init finds the three layout variants
 * under the root and loads the price texts. SetData then reads the shop and charge config for that
 * id and shows the layout picked by chargetype. It parses the items string into rewards and fills
 * each slot's icon, frame, name and stars. BtnOnOff counts the player's recorded purchases of this
 * pack against its limit and greys out the buy button when the limit is reached. A click on the
 * buy button starts a payment, and the matching pay callback records the purchase, refreshes the
 * button, grants the rewards through Confirm and sends the purchase events; Destroy must be called
 * to drop that callback.
 */
using System;
using Force;
using System.Collections.Generic;
using UnityEngine;

//礼包抽卡类
public class GiftInfoItem {
    /// <summary>
    /// Root object whose children "type1", "type2" and "type3" hold the three layouts; SetData
    /// hides it, so it appears only after Activetrue.
    /// </summary>
    GameObject mRoot;
    /// <summary>
    /// Shop config id; both SetData and Confirm pass it to GetChargeShopData.
    /// </summary>
    public int mData;// Data
    Transform mType1;
    AsynTexture mType1Icon;
    Transform mType2;
    Transform mType3;

    /// <summary>
    /// Chosen by mData; its chargetype picks the layout, Ipurchnum sets the purchase limit and
    /// payid ties payments back to this item.
    /// </summary>
    ChargeShopData chargeshopdata;
    /// <summary>
    /// Looked up with chargeshopdata.id rather than mData; supplies the original and current prices
    /// and the items string that the rewards are parsed from.
    /// </summary>
    ChargeData chargedata;

    /// <summary>
    /// Scratch reference to the reward being drawn in the current slot; it is overwritten on each
    /// loop pass.
    /// </summary>
    CarbonReward mReward;
    /// <summary>
    /// Rewards in the order they appear in the items string; index i belongs to the slot child
    /// named i, which is how ClickIconEvent maps a click back to a reward.
    /// </summary>
    List<CarbonReward> mGifts;
    string mStr;
    string[] mArr;

    string mbeforTxt;
    string mnowTxt;

    List<int> mIdList;
    /// <summary>
    /// Player's purchase record as shop-id strings; each purchase adds one entry, so repeated ids
    /// count as repeated purchases of the same pack.
    /// </summary>
    List<string> mAstrictshopsList;

    public GiftInfoItem() { 
    
    }

    /// <summary>
    /// Root and id must be assigned before Init, because Init and the SetData call inside it read
    /// both fields straight away.
    /// </summary>
    public static GiftInfoItem CreateItem(int _data, GameObject _root) {
        GiftInfoItem item = new GiftInfoItem();
        item.mRoot = _root;
        item.mData = _data;
        item.Init();
        return item;
    }

    public void Init() {
        // Unity's FindChild returns null for a missing path, so a prefab without these children
        // fails with a NullReferenceException on the next line.
        mType1 = mRoot.transform.FindChild("type1");
        mType1Icon = mType1.FindChild("head/icon").GetComponent<AsynTexture>();
        mType2 = mRoot.transform.FindChild("type2");
        mType3 = mRoot.transform.FindChild("type3");

        // Applies the same GameConfig.GetWhite setting to the button sprite of all three layouts,
        // whichever layout is shown later.
        LHelp.SetWhiteBlackBtn(GameConfig.GetWhite(), mType1.transform.FindChild("btn/Sprite").GetComponent<UISprite>());
        LHelp.SetWhiteBlackBtn(GameConfig.GetWhite(), mType2.transform.FindChild("btn/Sprite").GetComponent<UISprite>());
        LHelp.SetWhiteBlackBtn(GameConfig.GetWhite(), mType3.transform.FindChild("btn/Sprite").GetComponent<UISprite>());

        mReward = new CarbonReward();
        mGifts = new List<CarbonReward>();
        mAstrictshopsList = new List<string>();

        // These texts are used as string.Format templates with the price as argument 0; a template
        // without a {0} placeholder shows no price.
        mbeforTxt = TextItemManager.getInstance().GetText("beforeprice");
        mnowTxt = TextItemManager.getInstance().GetText("nowprice");

        // SetData runs before the pay listener is added, so chargeshopdata is set before
        // OnPayCallBack can read its payid.
        SetData();
        RisEventListener();
    }

    void SetData() {
        mIdList = ConfigManager.Instance.ChargeShopConfigClass.GetAllGiftShopId();
        chargeshopdata = ConfigManager.Instance.ChargeShopConfigClass.GetChargeShopData(mData);
        // The charge entry is keyed by the shop entry's id, so the shop and charge configs must
        // share ids for this to find a match.
        chargedata = ConfigManager.Instance.ChargeConfigClass.GetChargeData(chargeshopdata.id);
        // Replaces the empty list made in Init with the role's list, which BtnOnOff reads and
        // OnPayCallBack adds to.
        mAstrictshopsList = ServiceManager.ServiceScene.GetMainRole().GetAstrictshops();

        // The entry starts hidden; the owner shows it with Activetrue.
        mRoot.SetActive(false);


        // Button state is set before the layout branch; it needs only chargeshopdata, the purchase
        // list and the transforms found in Init.
        BtnOnOff();

        // Layout 1 has a large suit icon and three reward slots, and it draws only item (3) and
        // hero (4) rewards.
        if (chargeshopdata.chargetype == 1) {
            mType1.gameObject.SetActive(true);
            mType2.gameObject.SetActive(false);
            mType3.gameObject.SetActive(false);
          

            UILabel name = mType1.transform.FindChild("kuangbg/name").GetComponent<UILabel>();
            name.text = chargeshopdata.name;

            UILabel beforprice = mType1.transform.FindChild("sprite/before").GetComponent<UILabel>();
            UILabel nowprice = mType1.transform.FindChild("sprite/now").GetComponent<UILabel>();
            //原价
            beforprice.text = string.Format(mbeforTxt, chargedata.saleorig);
            //现价
            nowprice.text = string.Format(mnowTxt, chargedata.sale);

            // Clears earlier parse results so that a second SetData call does not append to the
            // old rewards.
            mStr = null;
            if (mArr != null) mArr = new string[0];
            if (mGifts != null) mGifts.Clear();

            mStr = chargedata.items;
            // Entries are separated by ';' and fields by ','; for example "3,1001,2;4,5,0" gives
            // two rewards: type 3 id 1001 count 2, and type 4 id 5 count 0.
            mArr = mStr.Split(';');

            foreach (string items in mArr) {
                CarbonReward reward = new CarbonReward();
                string[] items_Array = items.Split(',');

                // A non-numeric field makes int.Parse throw a FormatException, and an entry with
                // fewer than three fields throws an IndexOutOfRangeException; a trailing ';'
                // leaves an empty entry, and that entry fails the parse.
                reward.type = int.Parse(items_Array[0]);
                reward.id = int.Parse(items_Array[1]);
                reward.num = int.Parse(items_Array[2]);
                mGifts.Add(reward);
            }

            // The large icon is cleared first, so a shop id that matches none of the cases below
            // leaves it empty.
            mType1Icon.ClearData(); 
            if (chargeshopdata.id == 1024)//星月礼包
            {
                string path = "force/modelicons/suit/suit3";
                mType1Icon.SetData(path, Vector3.one);
            }
            if (chargeshopdata.id == 1025)//大降价礼包
            {
                string path = "force/modelicons/suit/suit1";
                mType1Icon.SetData(path, Vector3.one);
            }
            if (chargeshopdata.id == 1026)//酷狐狸礼包
            {
                string path = "force/modelicons/suit/suit2";
                mType1Icon.SetData(path, Vector3.one);
            }
            if (chargeshopdata.id == 1029)//五周年羽月战纪服
            {
                string path = "force/modelicons/suit/suit4";
                mType1Icon.SetData(path, Vector3.one);
            }

            // Exactly three slots are filled, so the items string needs at least three entries or
            // mGifts[i] throws an ArgumentOutOfRangeException; any extra entries are parsed but
            // not drawn.
            for (int i = 0; i < 3; i++) {
                Transform reward = mType1.transform.FindChild(i.ToString());

                AsynTexture Icon = reward.transform.FindChild("headpic").GetComponent<AsynTexture>();
                UISprite Quality = reward.transform.FindChild("kuang").GetComponent<UISprite>();
                UISprite Back = reward.transform.FindChild("back").GetComponent<UISprite>(); 
                // The same button is found on every pass; assigning onClick again just replaces
                // the handler, so ShopBtn is attached only once.
                GameObject btn = mType1.transform.FindChild("btn").gameObject;

                mReward = mGifts[i];


                // A reward of type 1 or 2 in this layout leaves the slot's frames and icon
                // unchanged, but its click handler is still wired.
                if (mReward.type == 3) {
                    ItemsData data = ConfigManager.Instance.ItemsConfigClass.GetItemData(mReward.id);

                    Quality.spriteName = LHelp.GetFrameSpriteNameByQuality(data.quality);
                    Back.spriteName = LHelp.GetFrameBackSpriteNameByQuality(data.quality);

                    Icon.SetData(data.icon, Vector3.one);

                } else if (mReward.type == 4) {
                    HeroData data = ConfigManager.Instance.HeroConfigClass.GetHeroData(mReward.id);

                    Quality.spriteName = LHelp.GetFrameSpriteNameByQuality(data.quality);
                    Back.spriteName = LHelp.GetFrameBackSpriteNameByQuality(data.quality);

                    Icon.SetData(data.icon, Vector3.one);
                }

                // The click goes on the icon, whose parent is the slot named i, so ClickIconEvent
                // can read the index from the parent's name.
                UIEventListener.Get(Icon.gameObject).onClick = ClickIconEvent;
                UIEventListener.Get(btn).onClick = ShopBtn;

            }

        } else if (chargeshopdata.chargetype == 2) {
            // Layout 2 shows two slots and draws all four reward types, with a name label and a
            // star row in each slot.
            mType1.gameObject.SetActive(false);
            mType2.gameObject.SetActive(true);
            mType3.gameObject.SetActive(false);

           

            UILabel beforprice = mType2.transform.FindChild("sprite/before").GetComponent<UILabel>();
            UILabel nowprice = mType2.transform.FindChild("sprite/now").GetComponent<UILabel>();
            //原价
            beforprice.text = string.Format(mbeforTxt, chargedata.saleorig);
            //现价
            nowprice.text = string.Format(mnowTxt, chargedata.sale);

            mStr = null;
            if (mArr != null) mArr = new string[0];
            if (mGifts != null) mGifts.Clear();

            mStr = chargedata.items;
            mArr = mStr.Split(';');

            foreach (string items in mArr) {
                CarbonReward reward = new CarbonReward();
                string[] items_Array = items.Split(',');

                reward.type = int.Parse(items_Array[0]);
                reward.id = int.Parse(items_Array[1]);
                reward.num = int.Parse(items_Array[2]);
                mGifts.Add(reward);
            }

            for (int i = 0; i < 2; i++) {
                Transform reward = mType2.transform.FindChild(i.ToString());

                AsynTexture Icon = reward.transform.FindChild("icon").GetComponent<AsynTexture>();
                // The quality frame is a child with the same name as its slot; it is also the
                // click target later, so its parent's name gives the reward index.
                UISprite Quality = reward.transform.FindChild(i.ToString()).GetComponent<UISprite>();
                UISprite Back = reward.transform.FindChild("kuangbg").GetComponent<UISprite>();
                Transform Star = reward.transform.FindChild("star");
                GameObject Effect = reward.transform.FindChild("effect").gameObject;
                UILabel Name = reward.transform.FindChild("num").GetComponent<UILabel>();

                GameObject btn = mType2.transform.FindChild("btn").gameObject;


                mReward = mGifts[i];

                // Types 2 and 1 have no config entry, so they use fixed frame qualities, 3 and 6,
                // and hide the star row.
                if (mReward.type == 2) {//钻石
                    Icon.SetData("force/icons/item/coin", Vector3.one);
                    Quality.spriteName = LHelp.GetFrameSpriteNameByQuality(3);
                    Back.spriteName = LHelp.GetFrameBackSpriteNameByQuality(3);

                    Star.gameObject.SetActive(false);

                    Name.color = LHelp.GetNameColorByQuality(3);
                    Name.text = TextItemManager.getInstance().GetText("gold") + mReward.num;
                } else if (mReward.type == 1) {//金币
                    Icon.SetData("force/icons/item/gold", Vector3.one);
                    Quality.spriteName = LHelp.GetFrameSpriteNameByQuality(6);
                    Back.spriteName = LHelp.GetFrameBackSpriteNameByQuality(6);

                    Star.gameObject.SetActive(false);

                    Name.color = LHelp.GetNameColorByQuality(6);
                    Name.text = TextItemManager.getInstance().GetText("diamond") + mReward.num;
                } else if (mReward.type == 3) {//道具，装备
                    ItemsData data = ConfigManager.Instance.ItemsConfigClass.GetItemData(mReward.id);

                    Icon.SetData(data.icon, Vector3.one);
                    Quality.spriteName = LHelp.GetFrameSpriteNameByQuality(data.quality);
                    Back.spriteName = LHelp.GetFrameBackSpriteNameByQuality(data.quality);

                    Name.color = LHelp.GetNameColorByQuality(data.quality);

                    // A count of 0 shows only the item name, with no "x" suffix.
                    if (mReward.num != 0) {
                        Name.text = data.name + "x" + mReward.num;
                    } else {
                        Name.text = data.name;
                    }

                    // Only equipment (item type 2) shows stars; other items hide the star row.
                    if (data.type == 2)//装备
                    {
                        // The star count equals the quality; child stars "0" to "4" are switched
                        // on while j < quality, so any quality above 5 still shows five stars.
                        int starCount = data.quality;

                        for (int j = 0; j < 5; j++) {
                            if (starCount > j) {
                                Star.FindChild(j.ToString()).gameObject.SetActive(true);
                            }
                        }

                        Vector3 starN = Star.localPosition;
                        // Each missing star moves the row 10 units left; quality 3 moves it left
                        // by (5-3)*10 = 20, and quality 5 does not move it.
                        starN.x = starN.x - (5 - starCount) * 10;
                        Star.localPosition = starN;
                        Star.gameObject.SetActive(true);
                    } else {
                        Star.gameObject.SetActive(false);
                    }
                } else if (mReward.type == 4) {//卡片
                    // Heroes always show stars, with the count taken from the hero's quality.
                    HeroData data = ConfigManager.Instance.HeroConfigClass.GetHeroData(mReward.id);

                    Icon.SetData(data.icon, Vector3.one);
                    Quality.spriteName = LHelp.GetFrameSpriteNameByQuality(data.quality);
                    Back.spriteName = LHelp.GetFrameBackSpriteNameByQuality(data.quality);

                    Name.color = LHelp.GetNameColorByQuality(data.quality);
                    Name.text = data.name;

                    int starCount = data.quality;

                    for (int j = 0; j < 5; j++) {
                        if (starCount > j) {
                            Star.FindChild(j.ToString()).gameObject.SetActive(true);
                        }
                    }

                    Vector3 starN = Star.localPosition;
                    starN.x = starN.x - (5 - starCount) * 10;
                    Star.localPosition = starN;
                    Star.gameObject.SetActive(true);
                }

                // The click is registered on the quality frame child, not on the icon, so clicks
                // on the frame open the detail view.
                UIEventListener.Get(reward.transform.FindChild(i.ToString()).gameObject).onClick = ClickIconEvent;
                UIEventListener.Get(btn).onClick = ShopBtn;
            }
        } else if (chargeshopdata.chargetype == 3) {
            // Layout 3 works like layout 2 but with three slots; a chargetype other than 1, 2 or 3
            // leaves all three layouts in whatever state the prefab had.
            mType1.gameObject.SetActive(false);
            mType2.gameObject.SetActive(false);
            mType3.gameObject.SetActive(true);

           

            UILabel beforprice = mType3.transform.FindChild("sprite/before").GetComponent<UILabel>();
            UILabel nowprice = mType3.transform.FindChild("sprite/now").GetComponent<UILabel>();
            //原价
            beforprice.text = string.Format(mbeforTxt, chargedata.saleorig);
            //现价
            nowprice.text = string.Format(mnowTxt, chargedata.sale);


            mStr = null;
            if (mArr != null) mArr = new string[0];
            if (mGifts != null) mGifts.Clear();

            mStr = chargedata.items;
            mArr = mStr.Split(';');

            foreach (string items in mArr) {
                CarbonReward reward = new CarbonReward();
                string[] items_Array = items.Split(',');

                reward.type = int.Parse(items_Array[0]);
                reward.id = int.Parse(items_Array[1]);
                reward.num = int.Parse(items_Array[2]);
                mGifts.Add(reward);
            }

            // Three slots are drawn, so the items string needs at least three entries here as
            // well.
            for (int i = 0; i < 3; i++) {
                Transform reward = mType3.transform.FindChild(i.ToString());

                AsynTexture Icon = reward.transform.FindChild("icon").GetComponent<AsynTexture>();
                UISprite Quality = reward.transform.FindChild(i.ToString()).GetComponent<UISprite>();
                UISprite Back = reward.transform.FindChild("kuangbg").GetComponent<UISprite>();
                Transform Star = reward.transform.FindChild("star");
                GameObject Effect = reward.transform.FindChild("effect").gameObject;
                UILabel Name = reward.transform.FindChild("num").GetComponent<UILabel>();

                GameObject btn = mType3.transform.FindChild("btn").gameObject;

                mReward = mGifts[i];

                if (mReward.type == 2) {//钻石
                    Icon.SetData("force/icons/item/coin", Vector3.one);
                    Quality.spriteName = LHelp.GetFrameSpriteNameByQuality(3);
                    Back.spriteName = LHelp.GetFrameBackSpriteNameByQuality(3);

                    Star.gameObject.SetActive(false);

                    Name.color = LHelp.GetNameColorByQuality(3);
                    Name.text = TextItemManager.getInstance().GetText("gold") + mReward.num;
                } else if (mReward.type == 1) {//金币
                    Icon.SetData("force/icons/item/gold", Vector3.one);
                    Quality.spriteName = LHelp.GetFrameSpriteNameByQuality(6);
                    Back.spriteName = LHelp.GetFrameBackSpriteNameByQuality(6);

                    Star.gameObject.SetActive(false);

                    Name.color = LHelp.GetNameColorByQuality(6);
                    Name.text = TextItemManager.getInstance().GetText("diamond") + mReward.num;
                } else if (mReward.type == 3)//道具,装备
                  {
                      ItemsData data = ConfigManager.Instance.ItemsConfigClass.GetItemData(mReward.id);

                      Icon.SetData(data.icon, Vector3.one);
                      Quality.spriteName = LHelp.GetFrameSpriteNameByQuality(data.quality);
                      Back.spriteName = LHelp.GetFrameBackSpriteNameByQuality(data.quality);

                      Name.color = LHelp.GetNameColorByQuality(data.quality);

                      if (mReward.num != 0) {
                          Name.text = data.name + "x" + mReward.num;
                      } else {
                          Name.text = data.name;
                      }

                      if (data.type == 2)//装备
                      {
                          // Same star rule as layout 2: quality is the star count, and the row
                          // shifts left 10 units for each star below five.
                          int starCount = data.quality;

                          for (int j = 0; j < 5; j++) {
                              if (starCount > j) {
                                  Star.FindChild(j.ToString()).gameObject.SetActive(true);
                              }
                          }

                          Vector3 starN = Star.localPosition;
                          starN.x = starN.x - (5 - starCount) * 10;
                          Star.localPosition = starN;
                          Star.gameObject.SetActive(true);
                      } else {
                          Star.gameObject.SetActive(false);
                      }
                  } else if (mReward.type == 4) {//卡片
                    HeroData data = ConfigManager.Instance.HeroConfigClass.GetHeroData(mReward.id);

                    Icon.SetData(data.icon, Vector3.one);
                    Quality.spriteName = LHelp.GetFrameSpriteNameByQuality(data.quality);
                    Back.spriteName = LHelp.GetFrameBackSpriteNameByQuality(data.quality);

                    Name.color = LHelp.GetNameColorByQuality(data.quality);
                    Name.text = data.name;

                    // Hero quality sets both the frame colour and the number of stars that are
                    // switched on.
                    int starCount = data.quality;

                    for (int j = 0; j < 5; j++) {
                        if (starCount > j) {
                            Star.FindChild(j.ToString()).gameObject.SetActive(true);
                        }
                    }

                    Vector3 starN = Star.localPosition;
                    starN.x = starN.x - (5 - starCount) * 10;
                    Star.localPosition = starN;
                    Star.gameObject.SetActive(true);
                }

                UIEventListener.Get(reward.transform.FindChild(i.ToString()).gameObject).onClick = ClickIconEvent;
                UIEventListener.Get(btn).onClick = ShopBtn;
            }
        }
    }

    void ChangeBtnSprite() {

        foreach (string item in mAstrictshopsList) {
            if (item != (chargeshopdata.id + "")) {

            } 
        }
    }

    /// <summary>
    /// Counts how many times this pack's id appears in the purchase record and shows the remaining
    /// count as an "h" + number sprite, or disables the buy button once the limit is reached.
    /// </summary>
    void BtnOnOff() {


        if (chargeshopdata.chargetype == 1) {
            int Ipurchnum = chargeshopdata.Ipurchnum;

            // A limit of 0 means unlimited, so the counter and the button are left as they are.
            if (Ipurchnum != 0) {
                int Ichasenum = 0;

                // With no purchases recorded the full limit is shown; for example a limit of 3
                // gives sprite "h3".
                if (mAstrictshopsList.Count == 0) {
                    mType1.transform.FindChild("astrict/num").GetComponent<UISprite>().spriteName = "h" + Ipurchnum;
                }

                // Trace with limit 2 and list ["1024","1024"] for id 1024: the first match makes
                // the count 1 and shows "h1", and the second makes it 2, which reaches 2, so the
                // button is blacked out and the counter hidden.
                foreach (string item in mAstrictshopsList) {
                    if (item == chargeshopdata.id + "") {
                        Ichasenum++;
                        if (Ichasenum >= Ipurchnum) {
                            mType1.transform.FindChild("btn").GetComponent<UISprite>().color = new Color(0, 0, 0);
                            mType1.transform.FindChild("btn/Sprite").GetComponent<UISprite>().color = new Color(0, 0, 0);
                            // Turning off the BoxCollider stops clicks on the button, so ShopBtn
                            // can no longer start a payment.
                            mType1.transform.FindChild("btn").GetComponent<BoxCollider>().enabled = false;

                            mType1.transform.FindChild("astrict").gameObject.SetActive(false);
                        } else {
                            mType1.transform.FindChild("astrict/num").GetComponent<UISprite>().spriteName = "h" + (Ipurchnum - Ichasenum);
                        }
                    } else {
                        // Entries for other packs also rewrite the counter, using the count so
                        // far; the last entry that does not trigger the limit decides what is
                        // shown.
                        mType1.transform.FindChild("astrict/num").GetComponent<UISprite>().spriteName = "h" + (Ipurchnum - Ichasenum);
                    }
                }
            }
        } else if (chargeshopdata.chargetype == 2) {
            int Ipurchnum = chargeshopdata.Ipurchnum;

            if (Ipurchnum != 0) {
                int Ichasenum = 0;

                if (mAstrictshopsList.Count == 0) {
                    mType2.transform.FindChild("astrict/num").GetComponent<UISprite>().spriteName = "h" + Ipurchnum;
                }

                foreach (string item in mAstrictshopsList) {
                    if (item == chargeshopdata.id + "") {
                        Ichasenum++;
                        if (Ichasenum >= Ipurchnum) {
                            mType2.transform.FindChild("btn").GetComponent<UISprite>().color = new Color(0, 0, 0);
                            mType2.transform.FindChild("btn/Sprite").GetComponent<UISprite>().color = new Color(0, 0, 0);
                            mType2.transform.FindChild("btn").GetComponent<BoxCollider>().enabled = false;

                            mType2.transform.FindChild("astrict").gameObject.SetActive(false);
                        } else {
                            mType2.transform.FindChild("astrict/num").GetComponent<UISprite>().spriteName = "h" + (Ipurchnum - Ichasenum);
                        }
                    } else {
                        mType2.transform.FindChild("astrict/num").GetComponent<UISprite>().spriteName = "h" + (Ipurchnum - Ichasenum);
                    }
                }
            }
        } else if (chargeshopdata.chargetype == 3) {

            int Ipurchnum = chargeshopdata.Ipurchnum;

            if (Ipurchnum != 0) {
                int Ichasenum = 0;

                if (mAstrictshopsList.Count == 0) {
                    mType3.transform.FindChild("astrict/num").GetComponent<UISprite>().spriteName = "h" + Ipurchnum;
                }

                foreach (string item in mAstrictshopsList) {


                    if (item == chargeshopdata.id + "") {
                        Ichasenum++;
                        if (Ichasenum >= Ipurchnum) {
                            mType3.transform.FindChild("btn").GetComponent<UISprite>().color = new Color(0, 0, 0);
                            mType3.transform.FindChild("btn/Sprite").GetComponent<UISprite>().color = new Color(0, 0, 0);
                            mType3.transform.FindChild("btn").GetComponent<BoxCollider>().enabled = false;

                            mType3.transform.FindChild("astrict").gameObject.SetActive(false);
                        } else {
                            mType3.transform.FindChild("astrict/num").GetComponent<UISprite>().spriteName = "h" + (Ipurchnum - Ichasenum);
                        }
                    } else {
                        mType3.transform.FindChild("astrict/num").GetComponent<UISprite>().spriteName = "h" + (Ipurchnum - Ichasenum);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the entry; SetData leaves it hidden.
    /// </summary>
    public void Activetrue() {
        mRoot.SetActive(true);
    }

    public void Activefalse() {
        mRoot.SetActive(false);
    }


    /// <summary>
    /// Finds the reward from the clicked object's parent name, "0" to "2", and opens the matching
    /// detail panel. The parent name must be numeric and within mGifts, or int.Parse or the index
    /// throws.
    /// </summary>
    void ClickIconEvent(GameObject go) {
        int i = int.Parse(go.transform.parent.name);
        CarbonReward reward = mGifts[i];

        if (reward.type == 2)//钻石
        {

            // Detail type codes per the comment below: 2 for type-2 rewards and 3 for type-1
            // rewards; both pass the count, not an id.
            PropDetailController.getInstance().SetType(2);
            PropDetailController.getInstance().SetData(reward.num);
            PropDetailController.getInstance().InitUi();

        } else if (reward.type == 1)//金币
          {
            PropDetailController.getInstance().SetType(3);
            PropDetailController.getInstance().SetData(reward.num);
            PropDetailController.getInstance().InitUi();
        } else if (reward.type == 3)//道具,装备
          {

            ItemsData data = ConfigManager.Instance.ItemsConfigClass.GetItemData(reward.id);

            // Equipment opens the equipment panel with its item id; other items open the prop
            // panel.
            if (data.type == 2)//装备
            {
                EquitmentDetailController.getInstance().SetType(4);
                EquitmentDetailController.getInstance().SetData(data.id);  
                EquitmentDetailController.getInstance().InitUi();
            } else {
                PropDetailController.getInstance().SetType(1);//1是道具 2钻石 3金币 4体力
                PropDetailController.getInstance().SetData(data.id);
                PropDetailController.getInstance().InitUi();
            }

        } else if (reward.type == 4)//卡片
          {
            // Heroes open the hero panel in browse mode (4), using the id from the hero config.
            HeroData data = ConfigManager.Instance.HeroConfigClass.GetHeroData(reward.id);

            HeroDetailController.getInstance().SetType(4);// 1是仙侣详细   2是仙侣宣言  3是仙侣强化  4是浏览详细
            HeroDetailController.getInstance().SetData(data.id);  
            HeroDetailController.getInstance().InitUi();

        }
    }

    /// <summary>
    /// Announces this tab by the root's name, then subscribes to pay results; each call adds a
    /// subscription, and only Destroy removes it.
    /// </summary>
    void RisEventListener() {
        GiftShoppingController.getInstance().DispatchEvent(GiftShoppingController.GiftShopChangeTab, mRoot.name);
        IClientEventManager.ClientDispatcher.AddEventListener("Event_PayCallBack", OnPayCallBack);


    }

    void RemoveListener() {
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_PayCallBack", OnPayCallBack);
    }

    /// <summary>
    /// Every live entry receives each pay result, so the payid check ensures that only the pack
    /// that was bought reacts. The payload is cast to string, and a non-string object throws an
    /// InvalidCastException.
    /// </summary>
    void OnPayCallBack(object obj) {
        string msg = (string)obj;
        if (IAPPropID.IDContrains(chargeshopdata.payid, msg)) {
           
            // The purchase is recorded before BtnOnOff runs, so the new count includes this
            // purchase and can disable the button right away.
            ServiceManager.ServiceScene.GetMainRole().SetAstrictshop(chargeshopdata.id + "");//记录本次购买礼包ID
           
            BtnOnOff();

            // Rewards are granted here, after the record is made, and each reward also shows a
            // hint.
            Confirm();

            // Tells other listeners that a gift pack was bought; no data is sent with it.
            IClientEventManager.ClientDispatcher.DispatchEvent("Event_UserUserBuyGift", null);


            //支付完成事件
            if (chargeshopdata.payid == "NewPlayer_Charge") {
                DCEvent.onEvent("buy_NewPlayer_Charge");//购买成功_新手礼包
                CSharpRoot.Instance.SendEventNew(UmEventDefine.buy_NewPlayer_Charge);

            }

            if (chargeshopdata.payid == "Super_Charge") {
                DCEvent.onEvent("buy_Super_Charge");  //购买成功 _至尊礼包
                CSharpRoot.Instance.SendEventNew(UmEventDefine.buy_Super_Charge);
            }

            if (chargeshopdata.payid == "Suit_Charge") {
                DCEvent.onEvent("buy_Suit_Charge");  //购买成功_青云套装
                CSharpRoot.Instance.SendEventNew(UmEventDefine.buy_Suit_Charge);
            }
            if (chargeshopdata.payid == "Suit_Charge1") {
                DCEvent.onEvent("buy_Suit_Charge1");  //购买成功_讽火套装
                CSharpRoot.Instance.SendEventNew(UmEventDefine.buy_Suit_Charge1);
            }

        }
    }

    /// <summary>
    /// Only starts the payment; the result arrives later through Event_PayCallBack in
    /// OnPayCallBack.
    /// </summary>
    void ShopBtn(GameObject go) {
        DXIGame.Pay(chargeshopdata.payid);
    }

    /// <summary>
    /// Parses the items string again instead of using the display state, then grants each reward
    /// and queues a hint for it.
    /// </summary>
    void Confirm() {
        chargeshopdata = ConfigManager.Instance.ChargeShopConfigClass.GetChargeShopData(mData);

        mStr = null;
        if (mArr != null) mArr = new string[0];
        if (mGifts != null) mGifts.Clear();

        mStr = chargedata.items;
        mArr = mStr.Split(';');

        foreach (string items in mArr) {
            CarbonReward reward = new CarbonReward();
            string[] items_Array = items.Split(',');

            reward.type = int.Parse(items_Array[0]);
            reward.id = int.Parse(items_Array[1]);
            reward.num = int.Parse(items_Array[2]);
            mGifts.Add(reward);
        }

        string rewardText = string.Empty;

        // mArr.Length equals mGifts.Count, since each entry adds exactly one reward.
        for (int i = 0; i < mArr.Length; i++) {
            CarbonReward reward = mGifts[i];
            if (reward.type == 2)//钻石
            {
                // Type 2 adds through AddCoin and type 1 through AddGold; each type's text key
                // matches the call made for it.
                ServiceManager.AddCoin(reward.num);
                rewardText = string.Format(TextItemManager.getInstance().GetText("coin_formation"), reward.num);
            } else if (reward.type == 1)//金币
            {
                ServiceManager.AddGold(reward.num);
                rewardText = string.Format(TextItemManager.getInstance().GetText("gold_formation"), reward.num);
            } else if (reward.type == 3)//道具,装备
            {
                ServiceManager.AddItem(reward.id, reward.num);

                ItemsData data = ConfigManager.Instance.ItemsConfigClass.GetItemData(reward.id);
                // Items and heroes are named by their config name, while currencies use a format
                // text with the amount.
                rewardText = data.name;
            } else if (reward.type == 4)//卡片
            {
                ServiceManager.AddNPC(reward.id);

                HeroData data = ConfigManager.Instance.HeroConfigClass.GetHeroData(reward.id);
                rewardText = data.name;
            }
            string tipStr = TextItemManager.getInstance().GetText("lottery_hint_get_hint");
            tipStr = string.Format(tipStr, rewardText);
            // Hints are spaced 0.4 s apart by reward index; three rewards appear at 0, 0.4 and 0.8
            // s.
            MsgHintController.getInstance().DelayHint(tipStr, 0.4f * i);
        }
    }

    /// <summary>
    /// Must be called when the entry is discarded, so that its pay listener is removed and it stops
    /// granting rewards on later payments.
    /// </summary>
    public void Destroy() {
        RemoveListener();

        mGifts.Clear();
        mGifts = null;

        mStr = null;

        mArr = new string[0];
        mArr = null;

        // mIdList is filled in SetData, which Init always calls, so it is set by the time Destroy
        // runs after CreateItem.
        mIdList.Clear();
        mIdList = null;

    }


}
