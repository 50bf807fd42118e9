/*
 * Builds and runs one VIP purchase page under a given root object, plus a helper that plays a
 * particle effect for queued rewards. CreateDetailShopVip runs Init, which caches child widgets by
 * path, calls Reuse to fill them from the config tables for the page's level, and then hooks click
 * and pay listeners. The buy button starts a payment. A matching Event_PayCallBack then runs
 * Confirm, which raises the role's VIP level, queues heroes and dispatches refresh events. Destory
 * unhooks the listeners. VipMono plays its queued texture and name pairs one per half-second tick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// One page per level: data is the VIP level this page sells (Reuse handles 1 to 6). Config keys
/// are built as data + "-" + slot, e.g. "3-8" for the page's hero and "3-1" to "3-7" for the seven
/// reward cells.
/// </summary>
public class DetailShopVip
{
	private GameObject root;
	private int data;
	
	private UISprite mVipLv;
	private UISprite mVipPic;
	private UISprite mVipLv2;
	private Transform mTcom;
	private Transform mBecome;
	private UILabel mBecomelabel;
	private UISprite mBecomeSprite;
	/// <summary>
	/// Role's VIP level as read in Reuse; Confirm starts its reward loop from this value, so it is
	/// the level the role had when the page was last filled.
	/// </summary>
	private int mcurrentlv;
	
	private UISprite mNextlvpic;
	private int mnextlv;
	
	private AsynTexture mIconmodel;
	private UILabel mRmbbg;
	private UISprite mBtnFont1;
	private UISprite mBtnFont2;
	private Transform mBtnRmbPic;
	private UISprite mBtnRmb1;
	private UISprite mBtnRmb2;
	private UISprite mBtnRmb3;
	private UILabel mInfo;
	private Transform mStar6;
	private Transform mStar5;
	private Transform mStar4;
	private Transform mStar3;
	
	private AsynTexture mRewardicon;
	private UISprite mFrame;
	private UISprite mFramebg;
	private UILabel mRewardnum;
	/// <summary>
	/// Price of this page's level from GetVipUpCostMonwy(data), written into the cost label and
	/// split into digit sprites by ChangeBtnFontPos.
	/// </summary>
	private int mrmb;
	private string reward;
	
	private VipData vipdata;
	private RewardInfoData rewardinfodata;
	private ItemsData itemdata;
	private GameObject mShopBtn;
	/// <summary>
	/// Power digit sprites; index 0 holds child "4" and index 4 holds child "0", so the indices run
	/// opposite to the child names.
	/// </summary>
	private UISprite[] mNum;
	private AsynTexture t;
	
	private GameObject mVipEffect;
	
    /// <summary>
    /// Init runs at once and reads root and data, so both are assigned before it.
    /// </summary>
    public static DetailShopVip CreateDetailShopVip(int _data, GameObject _root)
    {
		DetailShopVip vip = new DetailShopVip();
		vip.root = _root;
		vip.data = _data;
        vip.Init();
        return vip;
    }
	
	/// <summary>
	/// Key of the last clicked reward cell, set by the OpenTitle handlers just before Title reads
	/// it.
	/// </summary>
	string mRewardKey;
	
    public void Init()
    {
		
		// FindChild returns null for a missing path and the GetComponent chains below would then
		// throw, so the prefab needs every listed child.
		mTcom = root.transform.FindChild("tcom");
		mBecome = root.transform.FindChild("become");
		
		
		mBecomelabel = mBecome.transform.FindChild("Label").GetComponent<UILabel>();
		mBecomeSprite = mBecome.transform.FindChild("vip").GetComponent<UISprite>();
		
		mVipPic = root.transform.FindChild("sbg/vippic").GetComponent<UISprite>();
		
		
		
		mVipLv = root.transform.FindChild("sbg/vip").GetComponent<UISprite>();

		mVipLv2 = root.transform.FindChild("info/t/vipnum").GetComponent<UISprite>();
		
		mNextlvpic = root.transform.FindChild("tcom/nextnum/vip").GetComponent<UISprite>();
		
		mRmbbg = root.transform.FindChild("tcom/table").GetComponent<UILabel>();
		mBtnRmbPic = root.transform.FindChild("tcom/btn/btn/tu");
		mBtnRmb1 = root.transform.FindChild("tcom/btn/btn/num1").GetComponent<UISprite>();
		mBtnRmb2 = root.transform.FindChild("tcom/btn/btn/num2").GetComponent<UISprite>();
		mBtnRmb3 = root.transform.FindChild("tcom/btn/btn/num3").GetComponent<UISprite>();
		mInfo = root.transform.FindChild("info/t/info").GetComponent<UILabel>();
		
		
		
		mIconmodel = root.transform.FindChild("reward/icon/icon").GetComponent<AsynTexture>();
		
		mVIPshiyongBtn = root.transform.FindChild("reward/icon/Button").gameObject;
		
		mShopBtn = root.transform.FindChild("tcom/btn/btn").gameObject;
		
		mVipEffect = root.transform.FindChild("Effect 1").gameObject;
		
		mStar6 = root.transform.FindChild("reward/panel/stars6");
		mStar5 = root.transform.FindChild("reward/panel/stars5");
		mStar4 = root.transform.FindChild("reward/panel/stars4");
		mStar3 = root.transform.FindChild("reward/panel/stars3");
	
		mNum = new UISprite[5];
		mNum[0] = root.transform.FindChild("reward/panel/num/4").GetComponent<UISprite>();
		mNum[1] = root.transform.FindChild("reward/panel/num/3").GetComponent<UISprite>();
		mNum[2] = root.transform.FindChild("reward/panel/num/2").GetComponent<UISprite>();
		mNum[3] = root.transform.FindChild("reward/panel/num/1").GetComponent<UISprite>();
		mNum[4] = root.transform.FindChild("reward/panel/num/0").GetComponent<UISprite>();
		
		// The price picture and the button at reward/icon/Button are hidden here, and nothing in
		// this class turns them back on.
		mBtnRmbPic.gameObject.SetActive(false);
		LHelp.SetWhiteBlackBtn(GameConfig.GetWhite(), mShopBtn.transform.FindChild("label").GetComponent<UISprite>());
		
		mVIPshiyongBtn.SetActive(false);
		
        Debug.Log("UserGuideController.getInstance().GetStep()" + UserGuideController.getInstance().GetStep());
		
        // Reuse must run before RiseventListener: the buy button and pay callback read
        // rewardinfodata, which Reuse sets.
        Reuse();
		RiseventListener();
    }
	
	
	
	public void Reuse()
	{
	    mSortOrder = VipController.getInstance().GetSortOeder();
        string becomeText = TextItemManager.getInstance().GetText("diamondshoplabel2");
		mBecomelabel.text = becomeText;
		// Levels 5 and 6 reuse the level-4 sprites and differ only in their text key; any other
		// data value leaves these sprites and labels as they were.
		if(data == 1)
		{
			root.transform.FindChild("sbg/biaotoubg/Label").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP1");
			root.transform.FindChild("sbg/biaotoubg/Label1").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP1");
			mBecome.transform.FindChild("Label2").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP1");
			mBecomeSprite.spriteName = ("qingtongdoushi");
			mVipLv.spriteName = "qingtongdoushi";
			mVipLv2.spriteName = "vip1";
            mVipPic.spriteName = "qingtongdoushi";
		}
		else if(data == 2)
		{
			root.transform.FindChild("sbg/biaotoubg/Label").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP2");
			root.transform.FindChild("sbg/biaotoubg/Label1").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP2");
			mBecome.transform.FindChild("Label2").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP2");
			mBecomeSprite.spriteName = ("baiyindoushi");
			mVipLv.spriteName = "baiyindoushi";
			mVipLv2.spriteName = "vip2";
            mVipPic.spriteName = "baiyindoushi";
		}
		else if(data == 3)
		{
			root.transform.FindChild("sbg/biaotoubg/Label").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP3");
			root.transform.FindChild("sbg/biaotoubg/Label1").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP3");
			mBecome.transform.FindChild("Label2").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP3");
			mBecomeSprite.spriteName = ("huangjindoushi");
			mVipLv.spriteName = "huangjindoushi";
			mVipLv2.spriteName = "vip3";
            mVipPic.spriteName = "huangjindoushi";
		}
		else if(data == 4)
		{
					root.transform.FindChild("sbg/biaotoubg/Label").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP4");
			root.transform.FindChild("sbg/biaotoubg/Label1").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP4");
			mBecome.transform.FindChild("Label2").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP4");
			mBecomeSprite.spriteName = ("zuanshidoushi");

			mVipLv.spriteName = "zuanshidoushi";
			mVipLv2.spriteName = "vip4";
            mVipPic.spriteName = "zuanshidoushi";
		}
		else if(data == 5)
		{
			root.transform.FindChild("sbg/biaotoubg/Label").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP5");
			root.transform.FindChild("sbg/biaotoubg/Label1").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP5");
			mBecome.transform.FindChild("Label2").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP5");
			mBecomeSprite.spriteName = ("zuanshidoushi");
			mVipLv.spriteName = "zuanshidoushi";
			mVipLv2.spriteName = "vip4";
            mVipPic.spriteName = "zuanshidoushi";
		}
		else if(data == 6)
		{
			root.transform.FindChild("sbg/biaotoubg/Label").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP6");
			root.transform.FindChild("sbg/biaotoubg/Label1").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP6");
			mBecome.transform.FindChild("Label2").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("VIP6");
			mBecomeSprite.spriteName = ("zuanshidoushi");
			mVipLv.spriteName = "zuanshidoushi";
			mVipLv2.spriteName = "vip4";
            mVipPic.spriteName = "zuanshidoushi";
		}
		
		// Resizes the sprites to their new images now that their names changed.
		mBecomeSprite.MakePixelPerfect();
        mVipLv.MakePixelPerfect();
		mVipPic.MakePixelPerfect();
		
		mcurrentlv = ServiceManager.ServiceScene.GetMainRole().GetVip();
		// At level 6 and up nothing is left to buy: the buy button and next-level picture are
		// hidden and the cost label shows the top-level text instead of a price.
		if(mcurrentlv >= 6)
		{
			root.transform.FindChild("sbg/biaotoubg/Label1").GetComponent<UILabel>().gameObject.SetActive(false);
			mShopBtn.SetActive(false);
			mNextlvpic.gameObject.SetActive(false);
			mVipPic.gameObject.SetActive(false);
			mVipEffect.SetActive(false);
			mTcom.gameObject.SetActive(true);
			mBecome.gameObject.SetActive(false);
			mRmbbg.spacingX = 1;
			mRmbbg.fontSize = 25;
			mRmbbg.color = new Color(255f,255f,0f,255f);
			mRmbbg.transform.localPosition = new Vector3(290,165,0);
			
			
			string topLevelText = TextItemManager.getInstance().GetText("viplabel2");
			mRmbbg.text = topLevelText;
			
            mVipPic.gameObject.SetActive(false);
		}
		else
		{
			
			//当 前等级大于等于当前界面的时候 
			if(mcurrentlv >= data)
			{
				mTcom.gameObject.SetActive(false);
				mBecome.gameObject.SetActive(true);
				mVipEffect.SetActive(false);
				mVipPic.gameObject.SetActive(false);
				root.transform.FindChild("sbg/biaotoubg/Label1").GetComponent<UILabel>().gameObject.SetActive(false);
			}
			else
			{
				mTcom.gameObject.SetActive(true);
				mBecome.gameObject.SetActive(false);
				mVipEffect.SetActive(true);
				root.transform.FindChild("sbg/biaotoubg/Label1").GetComponent<UILabel>().gameObject.SetActive(true);
				
				//升级	
			}
			
			mnextlv = mcurrentlv +1;
			
			
			int number  = ConfigManager.Instance.VipConfigClass.GetVipUpCostMonwy(data);
			int number2 = ConfigManager.Instance.VipConfigClass.GetVipUpCostMonwy(mcurrentlv);
		
			// mrmb is set only on this path; at level 6 and up it keeps its earlier value, 0 on a
			// new object.
			mrmb = number;

			string costFormat = TextItemManager.getInstance().GetText("diamondshoplabel1");
			// The diamondshoplabel1 text is a format string whose {0} receives the price, e.g. 30.
			mRmbbg.text = string.Format(costFormat, mrmb);
			mNextlvpic.gameObject.SetActive(true);
			mNextlvpic.spriteName = "vip" + data;
		}
	    // Lays out the button digits for mrmb; the argument is not read.
	    ChangeBtnFontPos(null);
		rewardinfodata = ConfigManager.Instance.VipConfigClass.GetRewardInfoData(data);
		// Config text stores line breaks as the two characters backslash and n; they are turned
		// into real newlines here.
		mInfo.text = rewardinfodata.desc.Replace("\\n","\n");
		string VipNum = data + "-" + 8;
		// Slot 8 of the page's level names the hero shown in the reward area; its quality picks
		// the star row and its attack and hp give the power number.
		vipdata = ConfigManager.Instance.VipConfigClass.GetVipData(VipNum);
		
		
		HeroData herodata = ConfigManager.Instance.HeroConfigClass.GetHeroData(vipdata.item1);
		
		mIconmodel.SetData(herodata.modelicon,Vector3.one);
		
		
		int heroquility = herodata.quality;
		ShowStar(heroquility );
		
		int power = LHelp.GetHeroPower(herodata.attack,herodata.hp);
		
		SetText("gj", LabelHelp.ParseNum(power));

		
		
		// Fills cells 1 to 7 from keys data-1 to data-7. mRewardicon, mFrame, mFramebg and
		// mRewardnum are reassigned per cell, so after the loop they point at cell 7.
		for(int i = 1; i < 8; i ++)
		{
		reward = data + "-" + i;
			vipdata = ConfigManager.Instance.VipConfigClass.GetVipData(reward);
				
				
		mRewardicon = root.transform.FindChild("info/d/" + i + "/icon").GetComponent<AsynTexture>();
		mFrame = root.transform.FindChild("info/d/" + i + "/kuang").GetComponent<UISprite>();
		mFramebg = root.transform.FindChild("info/d/" + i + "/kuangbg").GetComponent<UISprite>();
			//特殊icon显示
			if(vipdata.item1 == 1)  //金币
			{
				string iconName = "force/icons/item/gold"; 
				mRewardicon.SetData(iconName,Vector3.one);
				mFrame.spriteName = LHelp.GetFrameSpriteNameByQuality(3);
				mFramebg.spriteName = LHelp.GetFrameBackSpriteNameByQuality(3);
			}
			else if(vipdata.item1 == 2)  //铜钱
			{
				string iconName = "force/icons/item/coin"; 
				mRewardicon.SetData(iconName,Vector3.one);
				mFrame.spriteName = LHelp.GetFrameSpriteNameByQuality(3);
				mFramebg.spriteName = LHelp.GetFrameBackSpriteNameByQuality(3);
			}
			else if(vipdata.item1 == 4000007)  //体力
			{
				OccData occData = ConfigManager.Instance.OccConfigClass.GetOccData(vipdata.item1);
				mRewardicon.SetData(occData.icon,Vector3.one);
				int quality = occData.quality;
                mFrame.spriteName = LHelp.GetFrameSpriteNameByQuality(quality);
                mFramebg.spriteName = LHelp.GetFrameBackSpriteNameByQuality(quality);
			}
			else
			{
				itemdata = ConfigManager.Instance.ItemsConfigClass.GetItemData(vipdata.item1);
				mRewardicon.SetData(itemdata.icon,Vector3.one);
                int quality = itemdata.quality;
                mFrame.spriteName = LHelp.GetFrameSpriteNameByQuality(quality);
                mFramebg.spriteName = LHelp.GetFrameBackSpriteNameByQuality(quality);
			}
			
			mRewardnum = root.transform.FindChild("info/d/"+ i + "/num").GetComponent<UILabel>();
			mRewardnum.text = vipdata.num + "";
		}
		
		
	}
	
	
	/// <summary>
	/// Splits mrmb into decimal digits and names sprites v0 plus each digit; e.g. 128 gives
	/// hundreds 1, tens (128-100)/10 = 2, units 128-100-20 = 8, so v01, v02, v08. Every branch
	/// deactivates all three digit sprites, the three-digit branch leaves positions as they were,
	/// and four or more digits change nothing.
	/// </summary>
	private void ChangeBtnFontPos(object go)
	{
		if(mrmb.ToString().Length == 1){
			mBtnRmbPic.localPosition = new Vector3(-35,0,0);
			mBtnRmb1.transform.localPosition = new Vector3(-10,0,0);
			mBtnRmb1.gameObject.SetActive(false);
			mBtnRmb2.gameObject.SetActive(false);
			mBtnRmb3.gameObject.SetActive(false);
			mBtnRmb1.spriteName = "v0" + mrmb;
		}else if(mrmb.ToString().Length == 2){
			mBtnRmbPic.localPosition = new Vector3(-45,0,0);
			mBtnRmb1.transform.localPosition = new Vector3(-25,0,0);
			mBtnRmb2.transform.localPosition = new Vector3(-5,0,0);
			mBtnRmb1.gameObject.SetActive(false);
			mBtnRmb2.gameObject.SetActive(false);
			mBtnRmb3.gameObject.SetActive(false);
			
			int shiwei = mrmb/10;
			int gewei  =  mrmb%10;
			mBtnRmb1.spriteName = "v0" + shiwei;
			mBtnRmb2.spriteName = "v0" + gewei;
		}
		else if(mrmb.ToString().Length == 3){
			mBtnRmb1.gameObject.SetActive(false);
			mBtnRmb2.gameObject.SetActive(false);
			mBtnRmb3.gameObject.SetActive(false);
			
			int baisiwei = mrmb / 100;
			int shiwei = (mrmb - baisiwei * 100) /10;
			int gewei = mrmb - baisiwei * 100 - shiwei * 10;
			mBtnRmb1.spriteName = "v0" + baisiwei;
			mBtnRmb2.spriteName = "v0" + shiwei;
			mBtnRmb3.spriteName = "v0" + gewei;
			
		}
	}
	/// <summary>
	/// Expects num.nums to hold at least five digit strings; int.Parse throws on a non-numeric one.
	/// Walking from index 4 down, it hides each sprite whose digit is 0 and stops at the first
	/// nonzero one: nums 1,2,0,0,0 hides mNum[2] to mNum[4] and names mNum[0] and mNum[1] gj1 and
	/// gj2. It never reactivates a sprite, so one hidden by an earlier call stays hidden.
	/// </summary>
	public void SetText(string head,NumHelp num)
	{
		for(int i = 4; i >= 0;i --)
		{
			if(int.Parse(num.nums[i]) == 0)
			{
				mNum[i].gameObject.SetActive(false);
			}
			else
			{
				break;
			}
		}
		
		for(int j = 0 ; j <= 4; j ++)
		{
			if(mNum[j].gameObject.activeSelf)
			{
				mNum[j].spriteName = head + num.nums[j];	
			}
		}
		
	}	
	
	
	/// <summary>
	/// Shows exactly one star row for qualities 3 to 6; any other value leaves the rows as they
	/// were.
	/// </summary>
	private void ShowStar(int starnum)
	{
		switch(starnum)
		{
		case 3:
			mStar3.gameObject.SetActive(true);
			mStar4.gameObject.SetActive(false);
			mStar5.gameObject.SetActive(false);
			mStar6.gameObject.SetActive(false);
			break;
		case 4:
			mStar3.gameObject.SetActive(false);
			mStar4.gameObject.SetActive(true);
			mStar5.gameObject.SetActive(false);
			mStar6.gameObject.SetActive(false);
			break;
		case 5:
			mStar3.gameObject.SetActive(false);
			mStar4.gameObject.SetActive(false);
			mStar5.gameObject.SetActive(true);
			mStar6.gameObject.SetActive(false);
			break;
		case 6:
			mStar3.gameObject.SetActive(false);
			mStar4.gameObject.SetActive(false);
			mStar5.gameObject.SetActive(false);
			mStar6.gameObject.SetActive(true);
			break;
		}
	}
	
	
	/// <summary>
	/// Each handler set here is cleared in RemoveListener; the seven cell handlers differ only in
	/// the slot they put into mRewardKey.
	/// </summary>
	private void RiseventListener()
	{	
		UIEventListener.Get(mShopBtn).onClick = ShopVipBtn;
		
		UIEventListener.Get(root.transform.FindChild("info/d/" + 1 + "/icon").gameObject).onClick = OpenTitle1;
		UIEventListener.Get(root.transform.FindChild("info/d/" + 2 + "/icon").gameObject).onClick = OpenTitle2;
		UIEventListener.Get(root.transform.FindChild("info/d/" + 3 + "/icon").gameObject).onClick = OpenTitle3;
		UIEventListener.Get(root.transform.FindChild("info/d/" + 4 + "/icon").gameObject).onClick = OpenTitle4;
		UIEventListener.Get(root.transform.FindChild("info/d/" + 5 + "/icon").gameObject).onClick = OpenTitle5;
		UIEventListener.Get(root.transform.FindChild("info/d/" + 6 + "/icon").gameObject).onClick = OpenTitle6;
		UIEventListener.Get(root.transform.FindChild("info/d/" + 7 + "/icon").gameObject).onClick = OpenTitle7;
		
		// This registration is on a global dispatcher, so only RemoveListener undoes it.
		IClientEventManager.ClientDispatcher.AddEventListener("Event_PayCallBack", OnPayCallBack);
		
		UIEventListener.Get(mVIPshiyongBtn).onClick = mVIPshiyongBtnClick;
		
	}
	
	
	/// <summary>
	/// Uses the same child paths as RiseventListener, so it needs root to still be set.
	/// </summary>
	private void RemoveListener()
	{
		UIEventListener.Get(mShopBtn).onClick = null;
		for(int i = 1; i < 8; i ++)
		{
			UIEventListener.Get(root.transform.FindChild("info/d/" + i + "/icon").gameObject).onClick = null;
		}
		
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_PayCallBack", OnPayCallBack);
		
		UIEventListener.Get(mVIPshiyongBtn).onClick = null;
	}
	
	private GameObject mVIPshiyongBtn;
	
	/// <summary>
	/// Opens the team formation panel in mode 2, calling SetType before InitUI.
	/// </summary>
	private void mVIPshiyongBtnClick(GameObject go)
	{
		
		
		TeamFormationController.getInstance().SetType(2);
		TeamFormationController.getInstance().InitUI();
		
	}
	
	private int mSortOrder;
	private void OpenTitle1(GameObject go)
	{
		mRewardKey = data + "-" + 1;
		Title();
	}
	
	private void OpenTitle2(GameObject go)
	{
		mRewardKey = data + "-" + 2;
		Title();
	}
	
	private void OpenTitle3(GameObject go)
	{
		mRewardKey = data + "-" + 3;
		Title();
	}
	
	private void OpenTitle4(GameObject go)
	{
		mRewardKey = data + "-" + 4;
		Title();
	}
	
	private void OpenTitle5(GameObject go)
	{
		mRewardKey = data + "-" + 5;
		Title();
	}
	
	private void OpenTitle6(GameObject go)
	{
		mRewardKey = data + "-" + 6;
		Title();
	}
	
	private void OpenTitle7(GameObject go)
	{
		mRewardKey = data + "-" + 7;
		Title();
	}
	
	/// <summary>
	/// Picks the detail panel by the item id under mRewardKey. Ids 1 and 2 pass the amount, 4000007
	/// passes the id itself, and other ids open the equipment panel when the item's type is 2, else
	/// the prop panel with type 1. Each branch calls SetType and SetData before InitUi.
	/// </summary>
	private void Title()
	{
		VipData vipdata = ConfigManager.Instance.VipConfigClass.GetVipData(mRewardKey);
				
				if(vipdata.item1 == 1) //金币
				{
					PropDetailController.getInstance().SetType(3);
					PropDetailController.getInstance().SetData(vipdata.num);
			        PropDetailController.getInstance().InitUi();
					
				}
				else if(vipdata.item1 == 2)  //铜钱
				{
					PropDetailController.getInstance().SetType(2);
					PropDetailController.getInstance().SetData(vipdata.num);
			        PropDetailController.getInstance().InitUi();
					
				}
				else if(vipdata.item1 == 4000007)  //体力
				{
					PropDetailController.getInstance().SetType(4);
					PropDetailController.getInstance().SetData(vipdata.item1);
			        PropDetailController.getInstance().InitUi();
					
				}
				else
				{
					ItemsData itemdata = ConfigManager.Instance.ItemsConfigClass.GetItemData(vipdata.item1);
					if(itemdata.type == 2)
					{
						//装备或者时佣兵
						EquitmentDetailController.getInstance().SetType(4);
						EquitmentDetailController.getInstance().SetData(itemdata.id);
			        	EquitmentDetailController.getInstance().InitUi();
					}
					else
					{
						//道具
						PropDetailController.getInstance().SetType(1);
						PropDetailController.getInstance().SetData(itemdata.id);
			        	PropDetailController.getInstance().InitUi();
					}
				}
	}
	
	
	/// <summary>
	/// obj must be a string; another type makes the cast throw InvalidCastException. Confirm runs
	/// only when IAPPropID.IDContrains accepts the id together with this page's payid.
	/// </summary>
	private void OnPayCallBack(System.Object obj)
	{
		
		
		string callbackID = (string)obj;
		Debug.Log(callbackID);
		if(IAPPropID.IDContrains(rewardinfodata.payid,callbackID))
		{
			Debug.Log(callbackID);
			Confirm();
		}
	}
	
	
	/// <summary>
	/// Starts the payment and sends events before any result arrives; the level change happens
	/// later in Confirm through the pay callback. Ids VIP_1 to VIP_4 each send their own pair of
	/// events, and every id sends event_008.
	/// </summary>
	private void ShopVipBtn(GameObject go)
	{
        DXIGame.Pay(rewardinfodata.payid);
        if (rewardinfodata.payid == "VIP_1")
        { 
			DCEvent.onEvent("buyVIP1");
			CSharpRoot.Instance.SendEventNew(UmEventDefine.buyVIP1);
        }
        if (rewardinfodata.payid == "VIP_2")
        {
			DCEvent.onEvent("buyVIP2");
			CSharpRoot.Instance.SendEventNew(UmEventDefine.buyVIP2);
        }
        if (rewardinfodata.payid == "VIP_3")
        {
			DCEvent.onEvent("buyVIP3");
			CSharpRoot.Instance.SendEventNew(UmEventDefine.buyVIP3);
        }
        if (rewardinfodata.payid == "VIP_4")
        {
			DCEvent.onEvent("buyVIP4");
			CSharpRoot.Instance.SendEventNew(UmEventDefine.buyVIP4);
        }
		CSharpRoot.Instance.SendEvent("event_008");

	}

	
	/// <summary>
	/// Sets the role's level to this page's level and its shop value to 3000 + data as text, e.g.
	/// "3002" for data 2, then hands the slot-8 hero of the newly reached levels to Setliatid.
	/// </summary>
	private void Confirm()
	{
		ServiceManager.ServiceScene.GetMainRole().SetVip(data);
		ServiceManager.ServiceScene.GetMainRole().SetAstrictshop((3000 + data) + "");
		//领取 奖励
		int vip = ServiceManager.ServiceScene.GetMainRole().GetVip();
		
		// Up to level 4 every level above mcurrentlv through the new one is granted: going from 1
		// to 3 gives keys 2-8 and 3-8. Levels 5 and 6 grant only their own hero.
		if(vip <= 4 )
		{
		for(int i = mcurrentlv; i <= vip; i ++)
		{
			if(i != mcurrentlv)
				{
					//获取vip 奖励
					string index = i + "-" + 8;
					vipdata = ConfigManager.Instance.VipConfigClass.GetVipData(index);
					
					VipController.getInstance().Setliatid(vipdata.item1); 
				}
		}
		}
		else if (vip == 5)
		{
			string index = 5 + "-" + 8;
					vipdata = ConfigManager.Instance.VipConfigClass.GetVipData(index);
					
					VipController.getInstance().Setliatid(vipdata.item1); 
		}
		else if ( vip == 6)
		{
			string index = 6 + "-" + 8;
				vipdata = ConfigManager.Instance.VipConfigClass.GetVipData(index);
				
				VipController.getInstance().Setliatid(vipdata.item1);
		}
		
		// Dispatched last, after the role's level and the queued heroes are updated.
		IClientEventManager.ClientDispatcher.DispatchEvent("Event_ShowGetHeroPanel", data);
		IClientEventManager.ClientDispatcher.DispatchEvent("Event_UIReFresh", BackUIFrushType.Type_GetVip);
	}
	
	private void Cancel()
	{
		
	}

	
	/// <summary>
	/// RemoveListener runs first because it finds children through root, which is nulled next;
	/// after this the object cannot be filled again.
	/// </summary>
	public void Destory()
	{
		RemoveListener();
		root = null;
		mVipLv = null;
		mVipLv2 = null;
		mNextlvpic = null;
		mIconmodel = null;
        mRmbbg = null;
		mBtnRmb1 = null;
		mBtnRmb2 = null;
        mInfo = null;
		mStar6 = null;
	 	mStar5 = null;
		mStar4 = null;
		mStar3 = null;

		mRewardicon = null;
		mFrame = null;
        mFramebg = null;
		mRewardnum = null;
		
		vipdata = null;
		rewardinfodata = null;
		itemdata = null;
		
		mShopBtn = null;
		
		mNum = null;
		
		t = null;

		mVipEffect = null;
	}
}

/// <summary>
/// Plays queued texture and name pairs one at a time through a particle system; Init must supply
/// that system before Update takes an entry.
/// </summary>
public class VipMono : IMonoBase
{
	
	/// <summary>
	/// Kept in step with mTargetTextureList: Add appends to both and Update removes index 0 from
	/// both.
	/// </summary>
	private List<string> mNameList;
	private List<AsynTexture> mTargetTextureList;
	
	private ParticleSystem mPs;
	
	private bool mPlay;
	
	private float mTimeIndex;

    /// <summary>
    /// Seconds between two queued effects.
    /// </summary>
    private float mTime = 0.5f;

	
	public void Init(ParticleSystem ps)
	{
		mPs = ps;
		
		mTimeIndex = 0;
	}
	
	public void Add(AsynTexture t , string name)
	{
		if(mTargetTextureList == null)
		{
			mTargetTextureList = new List<AsynTexture>();
		}
		
		if(mNameList == null)
		{
			mNameList = new List<string>();
		}
		
		// mPlay is never cleared, so Update keeps counting after the queue empties but does
		// nothing while Count is 0.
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
		
		// Overshoot is dropped on reset and the test is strictly greater than 0.5, so at 60 fps an
		// entry is taken about every 31 frames.
		mTimeIndex += Time.deltaTime;
		
		if(mTimeIndex > mTime)
		{
			mTimeIndex = 0;
			
			if(mTargetTextureList.Count > 0)
			{
				AsynTexture t = mTargetTextureList[0];
				string name = mNameList[0];
				
				mNameList.RemoveAt(0);
				mTargetTextureList.RemoveAt(0);
				
				mPs.gameObject.SetActive(true);
                // Puts the queued texture on the renderer's _MainTex before playing, so each burst
                // shows its own image.
                mPs.GetComponent <Renderer> ().material.SetTexture("_MainTex", t.GetTexture());
				
				string tishi = TextItemManager.getInstance().GetText("lottery_hint_get_hint");
				
				string got = string.Format(tishi, name);
				MsgHintController.getInstance().Hint(got);
				
				mPs.Play();
				
				// Child systems are started one by one; children without a ParticleSystem are
				// skipped.
				for(int i = 0 ; i < mPs.transform.childCount; i ++)
				{
					ParticleSystem ps = mPs.transform.GetChild(i).GetComponent<ParticleSystem>();
					
					if(ps != null)
					{
						ps.Play();
					}
				}
			}
		}
	}
}
