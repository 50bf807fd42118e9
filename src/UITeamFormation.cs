/*
 * Runs a team-formation screen with five slots. Slots 1 to 3 hold heroes, slot 4 holds a
 * companion, and slot 5 holds the role's occupation id. Init finds the UI nodes and builds
 * mTeamPos from the main role's formation data. It then selects the first filled hero slot and
 * registers controller events and click handlers; Destroy calls RemoveListener. Selecting a slot
 * fills the left card, the shared right info panel and the weapon and equipment icons. Change
 * buttons tween the side panels out and a bottom card list in, and HideBtmContent reverses this.
 * isFormation records which layout is showing, and it steers both refresh events and the close
 * button.
 */
using UnityEngine;
using SDK.Lib;
using Force;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
public class UITeamFormation:UITop
{
	/// <summary>
	/// Parent of the slot objects named "1" to "5" and of the "light" highlight that ChangeSelcet
	/// moves.
	/// </summary>
	private Transform mFormationItemTran;

	private UIScrollBar mScrollBar;

	private Transform mHeroTran;
	private Transform mPartnerTrans;
	private Transform mBabyTrans;
	private Transform mWeaponTrans;
	private Transform mEquitmentTrans;

	/// <summary>
	/// Maps slot number to its item. InitTeamFormation adds keys 1 to 5 once, and later code looks
	/// them up without checking.
	/// </summary>
	public Dictionary<int,FormationItem>  mTeamPos;

	/// <summary>
	/// Slot that the change, unload and level-up actions apply to. SetSelect moves it without
	/// moving the highlight; ChangeSelcet moves both.
	/// </summary>
	private int position;//当前的位置
	/// <summary>
	/// Last slot that ChangeSelcet highlighted. HideBtmContent restores position to it when the
	/// controller's stored item has no data.
	/// </summary>
	private int lastPosition;//上一次的位置
	/// <summary>
	/// Read once in Init. Value 1 hides the fight button and makes OnClickClose show the main city
	/// model; value 2 shows the fight button.
	/// </summary>
	private int mUiType;
	/// <summary>
	/// The highlighted slot item, whose IsShow is true. The card and info panels show its data.
	/// </summary>
	private FormationItem preItem;//前一个格子

	private GameObject mFightBtn;
	private ParticleSystem mClickPs;
	private GameObject mHeroItem;
	private GameObject mPartnerItem;
	private GameObject mBabyItem;
	private GameObject mWeaponItem;
	private GameObject mEquitmentItem;

		
	private Transform mLightitem;
	private Transform mLeftContent;
	private Transform mRightContent;
	private Transform mBtmContent;

	/// <summary>
	/// True while the slot layout is shown and false while the bottom card list is out. UIFresh
	/// handlers and OnClickClose branch on it.
	/// </summary>
	private bool isFormation;//是否是阵型

	/// <summary>
	/// Local x the left panel tweens to when the list opens. The right panel goes to x 700, and the
	/// bottom content rests at y -650 when hidden and y 0 when shown.
	/// </summary>
	private  float  mLeftPositionX1= -800;
	private  float mRightPositionX1=700;
	private float mBtmtPositionY1=-650;

	public override void OnInit()
	{
		base.OnInit ();
		Init();
	}

	private List<HeroCardItem> mHeroCardList;
	private List<PartnerCardItem> mPartnerCardList;
	private List<BabyCardItem> mBabyCardList;
	private List<WeaponCardItem> mWeaponCardList;
	private List<EquipCardItem> mEquipCardList;
	/// <summary>
	/// Each flag marks that its card list has been built. Init* methods then only refresh the
	/// existing cards, and Clear* methods reset the flag so the next Init* call builds from current
	/// role data.
	/// </summary>
	private bool mPartnerInited=false;
	private bool mHeroInited=false;
	private bool mBabyInited=false;
	private bool mWeaponInited=false;
	private bool mEquipmentInited=false;


	/// <summary>
	/// Last index passed to ContentPage, with -1 before any list page opens. FreshSetEquit uses it
	/// to rebuild only the open weapon (3) or equipment (4) list.
	/// </summary>
	private int mContentPage;


	private Transform mCardItem;
	private Transform mCardIconItem;//装备
	private Transform mCardIconItem2;//饰品
	private GameObject mCardChangeBtn;
	private GameObject mCardUnLoadBtn;
	private GameObject mCardLevelHint;

	private Transform mCardItem2;
	private GameObject mCardChangeBtn2;
	private UILabel mCardName2;

	private Transform mCardStarTrans2;
	private AsynTexture mCardModePic2;


	private GameObject mSuit;
	private GameObject mSkill;
	private GameObject mBaoshi;

	private void Init()
	{
		// Order in Init matters: HeroInfoPanel must be found before the fight button and labels
		// under it. The lists and mTeamPos must exist before InitTeamFormation, and every button
		// must be found before RisEventListener binds them.
		mLeftContent=transform.FindChild("content/LC/leftcontent");
		mRightContent=transform.FindChild("content/RC/rightcibtetb");
		mBtmContent=transform.FindChild("content/CC/content");

		mCardItem=mLeftContent.FindChild("heroitem");
		mFormationItemTran=mLeftContent.FindChild("heros");
		mLightitem=mFormationItemTran.FindChild("light");
		mCardChangeBtn=mCardItem.FindChild("btn").gameObject;
		mCardUnLoadBtn=mCardItem.FindChild("btn2").gameObject;
		mCardIconItem=mCardItem.FindChild("weapon");
		mCardIconItem2=mCardItem.FindChild("equitment");



		mSuit=transform.FindChild("content/RC/rightcibtetb/heroInfo/btnsuit").gameObject;
		mSkill=transform.FindChild("content/RC/rightcibtetb/heroInfo/btnskill").gameObject;
		mBaoshi=transform.FindChild("content/RC/rightcibtetb/heroInfo/btnbaoshi").gameObject;



		mCardItem2=mLeftContent.FindChild("occitem");
		mCardChangeBtn2=mCardItem2.FindChild("btn").gameObject;
		mCardName2=mCardItem2.FindChild("name").GetComponent<UILabel>();
		mCardStarTrans2=mCardItem2.FindChild("stars");
		mCardModePic2=mCardItem2.FindChild("pic").GetComponent<AsynTexture>();


		HeroInfoPanel=mRightContent.transform.FindChild("heroInfo");
		WeaponInfoPanel=mRightContent.transform.FindChild("weaponInfo");
		PartnerInfoPanel=mRightContent.transform.FindChild("partnerInfo");

		
		mScrollBar= mBtmContent.FindChild("scroll/scrollbar").GetComponent<UIScrollBar>();
		mHeroTran=mBtmContent.FindChild("scroll/scrollview/herolist");
		mPartnerTrans=mBtmContent.FindChild("scroll/scrollview/parnterlist");
		// Passes the UIPanel on the scroll view (the parent of herolist) to SetSortOrder.
		SetSortOrder(mHeroTran.parent.GetComponent<UIPanel>());

		mBabyTrans=mBtmContent.FindChild("scroll/scrollview/fatherlist");
		mWeaponTrans=mBtmContent.FindChild("scroll/scrollview/weaponlist");
		mEquitmentTrans=mBtmContent.FindChild("scroll/scrollview/equipmentlist");

		mFightBtn=HeroInfoPanel.FindChild("fightbtn").gameObject;
		mClickPs=mFightBtn.transform.FindChild("Effect/dian ji/shandian").GetComponent<ParticleSystem>();
		mCardLevelHint=HeroInfoPanel.FindChild("hint").gameObject;

		mHeroInfoText=HeroInfoPanel.FindChild("info").GetComponent<UILabel>();
		mLevelUpEffect=HeroInfoPanel.FindChild("effect").gameObject;

		mHeroOriLevel=HeroInfoPanel.FindChild("level/num").GetComponent<UILabel>();

		mHeroOriAttack=HeroInfoPanel.FindChild("prop/attack/num").GetComponent<UILabel>();
		mHeroNextAttack=HeroInfoPanel.FindChild("prop/attack/num2").GetComponent<UILabel>();
		mHeroOriHp=HeroInfoPanel.FindChild("prop/hp/num").GetComponent<UILabel>();
		mHeroNextHp=HeroInfoPanel.FindChild("prop/hp/num2").GetComponent<UILabel>();

		mHeroOriPower=HeroInfoPanel.FindChild("prop/power/num").GetComponent<UILabel>();
		mHeroNextPower=HeroInfoPanel.FindChild("prop/power/num2").GetComponent<UILabel>();

		mLevelPower=HeroInfoPanel.FindChild("level/power/bar").GetComponent<UISprite>();

		mBabyHint=HeroInfoPanel.FindChild("babyhint").gameObject;


		mHeroLevelUpBtn=HeroInfoPanel.FindChild("btn").gameObject;
		mHeroLevelUpSuperBtn=HeroInfoPanel.FindChild("btn2").gameObject;
		mHeroStarUpBtn=HeroInfoPanel.FindChild("btn3").gameObject;
		mCost=HeroInfoPanel.FindChild("cost").gameObject;

		mGoleCost=HeroInfoPanel.FindChild("cost/money/num").GetComponent<UILabel>();
		mDemoCost=HeroInfoPanel.FindChild("cost/demo/num").GetComponent<UILabel>();
		
		mPartnerSkillName=PartnerInfoPanel.FindChild("prop/skill/name").GetComponent<UILabel>();
		mPartnerSkillInfo=PartnerInfoPanel.FindChild("prop/skill/desc").GetComponent<UILabel>();
		mPartnerSkillIcon=PartnerInfoPanel.FindChild("prop/skill/pic").GetComponent<AsynTexture>();

		mHeroItem=mHeroTran.transform.FindChild("item").gameObject;
		mPartnerItem=mPartnerTrans.transform.FindChild("item").gameObject;
		mBabyItem=mBabyTrans.transform.FindChild("item").gameObject;
		mEquitmentItem=mEquitmentTrans.transform.FindChild("item").gameObject;
		mWeaponItem=mWeaponTrans.transform.FindChild("item").gameObject;

		mHeroLevelUpBtnRed = mHeroLevelUpBtn.transform.FindChild("red").gameObject;

		// mTeamPos starts empty here; InitTeamFormation, called below, is what fills it.
		mIsShow=true;
		mTeamPos=new Dictionary<int, FormationItem>();

		mHeroCardList=new List<HeroCardItem>();
		mPartnerCardList=new List<PartnerCardItem>();
		mBabyCardList=new List<BabyCardItem>();
		mWeaponCardList=new List<WeaponCardItem>();
		mEquipCardList=new List<EquipCardItem>();
		mUiType=TeamFormationController.getInstance().GetType();
		position=1;
		lastPosition=1;
		// -1 means no card list page has been opened yet, so FreshSetEquit rebuilds nothing.
		mContentPage=-1;

		// Selects the first filled hero slot. That writes the cost labels that
		// IsShowmHeroLevelUpBtnRed reads a few lines below.
		InitTeamFormation();
		ApplyUiType();

		RisEventListener();

		ShowChargeBtn();

		IsShowmHeroLevelUpBtnRed ();
		// Hands the red-dot check to the controller, so it can be recomputed from outside this
		// screen.
		TeamFormationController.getInstance().SetTeamFormationRed = IsShowmHeroLevelUpBtnRed;
		
	}


	void IsShowmHeroLevelUpBtnRed()
	{
		// Coin is compared with mGoleCost and gold with mDemoCost. For example, coin 500 against
		// cost 300 passes, but gold 10 against cost 20 fails and hides the dot.
		int coin=ServiceManager.ServiceScene.GetMainRole().GetCoin();
		int gold=ServiceManager.ServiceScene.GetMainRole().GetGold();
		// Parses the cost labels that ShowHeroPanel or ShowBabyPanel last filled. The red dot
		// therefore reflects the card shown most recently, not every hero. A card at max level
		// hides the cost and shows no dot. Text that is not an integer makes int.Parse throw.
		if(mCost.activeSelf&&coin>=int.Parse(mGoleCost.text)&&gold>=int.Parse(mDemoCost.text))
		{
			if(mHeroLevelUpBtnRed!=null)
			{
				mHeroLevelUpBtnRed.SetActive(true);
			}
		}else
		{
			if(mHeroLevelUpBtnRed!=null)
			{
				mHeroLevelUpBtnRed.SetActive(false);
			}
		}

	}
	/// <summary>
	/// Each GameConfig.GetChargeBtn(1, n) that returns false hides one shop button: n 0 the suit
	/// button, 1 the skill button, 2 the gem button. This code only hides them and never
	/// re-activates them.
	/// </summary>
	void ShowChargeBtn()
	{
		if(!GameConfig.GetChargeBtn(1,0))
		{
			mSuit.gameObject.SetActive(false);
		}
		if(!GameConfig.GetChargeBtn(1,1))
		{
			mSkill.gameObject.SetActive(false);
		}
		if(!GameConfig.GetChargeBtn(1,2))
		{
			mBaoshi.gameObject.SetActive(false);
		}
	}
	void ApplyUiType()
	{
		// Mode 1 also unloads the main city; OnClickClose shows its model again on exit. Other
		// values leave the fight button as the prefab has it.
		if(mUiType==1)
		{
			mFightBtn.gameObject.SetActive(false);
			MainCityController.getInstance().UnLoad();

		}else if(mUiType==2)
		{
			mFightBtn.gameObject.SetActive(true);
		}
	}


	public override void UIFresh (object args)
	{
		// args must be a boxed int event id. Type_Hero and Type_Equip redraw the selected card.
		// The Get* types clear a list, then rebuild it if the list is on screen or refresh the
		// slots otherwise.
		int eventId=(int)args;
		if(eventId==BackUIFrushType.Type_Hero)
		{
			FrushHeroCard();
		}else if(eventId==BackUIFrushType.Type_GetHero)
		{
			ClearHeroList();
			FreshSetHero();
		}
		else if(eventId==BackUIFrushType.Type_GetEquip)
		{
			// Both lists are cleared, but FreshSetEquit rebuilds only the one on screen; the other
			// is rebuilt the next time it opens.
			ClearEquitList();
			ClearWeaponList();
			FreshSetEquit();
		}else if(eventId==BackUIFrushType.Type_Equip)
		{
			FrushHeroCard();
		}else if(eventId==BackUIFrushType.Type_GetVip)
		{
			ClearBabyList();
			FreshSetBaby();
		}

		base.UIFresh (args);
	}

	/// <summary>
	/// Redraws the highlighted slot after a change to its data. Slots 1 to 3 get the hero panel and
	/// weapon icons, and other slots get the companion panel. mHeroCardUI must already exist, which
	/// happens once a hero slot has been selected.
	/// </summary>
	void FrushHeroCard()
	{
		int currentPosition=preItem.Position;
		NpcObject  npcdata=preItem.data as NpcObject;
		mHeroCardUI.SetHeroCardPower();
		SetHeroInfoPanel(npcdata);
		if(CheckPosHero(currentPosition))
		{
			ShowHeroPanel(npcdata);
			SetWeaponData(npcdata.id);
		}else{

			ShowBabyPanel(npcdata);
		}

	}

	void FreshSetEquit()
	{
		// Only matters while the card list is out. mContentPage 3 is the weapon page and 4 the
		// equipment page.
		if(!isFormation)
		{
			if(mContentPage==3)
			{
				InitWeaponList();
			}
			
			if(mContentPage==4)
			{
				InitEquipmentList();
			}
		}
	}
	void ClearEquitList()
	{
		// A list that was never built is left alone. Otherwise each card's OnDestroy runs before
		// the list empties, and the flag is reset so the next Init builds fresh.
		if(mEquipmentInited)
		{
			mEquipmentInited=false;
			for(int i=0;i<mEquipCardList.Count;i++)
			{
				mEquipCardList[i].OnDestroy();
				mEquipCardList[i]=null;
			}
			mEquipCardList.Clear();
		}
	}
	void ClearWeaponList()
	{
		if(mWeaponInited)
		{
			mWeaponInited=false;
			for(int i=0;i<mWeaponCardList.Count;i++)
			{
				mWeaponCardList[i].OnDestroy();
				mWeaponCardList[i]=null;
			}
			mWeaponCardList.Clear();
		}
	}
	void ClearHeroList()
	{
		if(mHeroInited)
		{
			mHeroInited=false;
			for(int i=0;i<mHeroCardList.Count;i++)
			{
				mHeroCardList[i].OnDestroy();
				mHeroCardList[i]=null;
			}
			mHeroCardList.Clear();
		}
	}

	void FreshSetHero()
	{
		// With the list open the hero cards are rebuilt. With slots showing, only slots 2 and 3
		// are refreshed; slot 1 is not.
		if(!isFormation)
		{

			InitHeroCardList();
		}else {
			mTeamPos[2].Fresh();
			mTeamPos[3].Fresh();
		}



	}
	void ClearBabyList()
	{
		if(mBabyInited)
		{
			mBabyInited=false;
			for(int i=0;i<mBabyCardList.Count;i++)
			{
				mBabyCardList[i].OnDestroy();
				mBabyCardList[i]=null;
			}
			mBabyCardList.Clear();
		}
	}
	void FreshSetBaby()
	{
	// Same split as FreshSetHero, but for the companion list and slot 4.
	if(!isFormation)
		{

			InitFatherList();
		}else {
			mTeamPos[4].Fresh();
		}
	}
	void  InitTeamFormation()
	{

		// Formation npcs carry their slot number in isFormation. For each slot 1 to 3 the loop
		// below keeps the item built for the last matching npc.
		List<NpcObject>  mList=ServiceManager.ServiceScene.GetMainRole().GetFormationNpc();

		for (int i=1; i<4; i++) {
			HeroFormationItem fitem=null;
			foreach(NpcObject item in mList)
			{
				if(item.isFormation==i)
				{
					// i+string.Empty gives the child name "1", "2" or "3".
					fitem=HeroFormationItem.CreatItem(i,mFormationItemTran.FindChild(i+string.Empty).gameObject);
					fitem.SetData(item);

				}
			}
			// An empty slot still gets an item with no data, so mTeamPos always holds keys 1 to 5
			// after init.
			if(fitem==null)
			{
				fitem=HeroFormationItem.CreatItem(i,mFormationItemTran.FindChild(i+string.Empty).gameObject);
			
			}
			mTeamPos.Add(i,fitem);

		}
		NpcObject mBabydata=ServiceManager.ServiceScene.GetMainRole().GetFormationBabyNpc();
		BabyFormationItem baby=BabyFormationItem.CreatItem(4,mFormationItemTran.FindChild(4+string.Empty).gameObject);
		baby.SetData(mBabydata);
		mTeamPos.Add(4,baby);
		// The partner slot's data is the role's occupation id, an int, not an NpcObject.
		ParnterFormationItem parnter=ParnterFormationItem.CreatItem(5,mFormationItemTran.FindChild(5+string.Empty).gameObject);
		parnter.SetData(ServiceManager.ServiceScene.GetMainRole().GetOcc());
		mTeamPos.Add(5,parnter);
		position=1;
		// preItem must be set before ChangeSelcet, because ChangeSelcet first clears IsShow on the
		// previous item.
		preItem=mTeamPos[1];
		preItem.IsShow=true;
		isFormation=true;
		Debug.LogError(" team pos init : "+mTeamPos.Count);

		// Selects the first filled hero slot. If slots 1 to 3 are all empty, no selection runs and
		// the panels keep their prefab contents.
		for(int i=1;i<4;i++)
		{
			if(mTeamPos[i].data!=null)
			{
				ChangeSelcet(i);
				break;
			}
		}

	}

	/// <summary>
	/// Called directly and through the "ChangeHeroData" event, so args is boxed and must be an int
	/// key of mTeamPos (1 to 5). Any other value throws on the dictionary lookup.
	/// </summary>
	void ChangeSelcet(object args)
	{
		// The old item's IsShow is cleared before preItem moves, so only one slot is shown as
		// selected.
		position=(int)args;
		preItem.IsShow=false;
		preItem=mTeamPos[position];
		preItem.IsShow=true;
		SetCardItemData(preItem);
		lastPosition=position;
		// Highlight y steps 140 per slot: slot 1 is at 0, slot 3 at -280 and slot 5 at -560, with
		// a fixed x of -382.
		mLightitem.localPosition=new Vector3(-382,-140*(position-1),0);
		// Keeps the controller's stored item in step with the highlight, which HideBtmContent and
		// the card lists read.
		TeamFormationController.getInstance().SetPreItem(preItem);
	}

	/// <summary>
	/// Marks a slot as the target for the next pick and opens its list without moving the
	/// highlight. An empty slot can be targeted this way.
	/// </summary>
	void SetSelect(object args)
	{
		position=(int)args;
		FormationItem itemm=mTeamPos[position];
		Debug.LogError("select pos :"+position);
		TeamFormationController.getInstance().SetPreItem(itemm);
		ShowContent();
	}

	public void  SetPosHero(object args)
	{
		// Runs first, while the controller still holds the targeted item. It sets isFormation
		// true, so the refresh events dispatched below update the slots instead of rebuilding the
		// visible list.
		HideBtmContent();
		// args is an ArrayList of [slot number, NpcObject]. Only slots 1 to 4 take data; slot 5
		// only gets the panels slid back.
		ArrayList mArray=(ArrayList)args;
		int mIndex=(int)mArray[0];
		if(mIndex>=1&&mIndex<=4)
		{
			NpcObject npcdata=(NpcObject)mArray[1];
			FormationItem item=mTeamPos[mIndex];
			item.SetData(npcdata);
			Debug.LogError(" data 1 :"+npcdata.npcId);
			ChangeSelcet(mIndex);
			if(CheckPosHero(mIndex))
			{
				// Type_GetHero reaches UIFresh, which rebuilds the hero card list or refreshes slots 2
				// and 3. Type_GetVip does the same for the companion.
				IClientEventManager.ClientDispatcher.DispatchEvent("Event_UIReFresh",BackUIFrushType.Type_GetHero);
			}

			if(CheckPosBaby(mIndex))
			{
				IClientEventManager.ClientDispatcher.DispatchEvent("Event_UIReFresh",BackUIFrushType.Type_GetVip);
			}
		}
		Debug.LogError("dispatch");
	}


	void SetCardItemData(FormationItem item)
	{

		// Slot 5 returns early. Slots 1 to 4 cast data to NpcObject and fill the shared info panel
		// before the per-kind panel.
		int currentPosition=item.Position;
		// The partner slot holds an occupation id: selecting it opens the partner list.
		if(currentPosition==5)
		{
			CardChangeClickEvent(null);
			return;
		}

		NpcObject  npcdata=item.data as NpcObject;

		HeroData heroData=ConfigManager.Instance.HeroConfigClass.GetHeroData(npcdata.npcId);

		SetHeroInfoPanel(npcdata);
		if(CheckPosHero(currentPosition))
		{
			// The card UI is created on the first hero selection, with level-up and star-up
			// callbacks, and reused after that with new data.
			if(mHeroCardUI==null)
			{
				mHeroCardUI=HeroCardData.CreatHeroCard(mCardItem,npcdata);
				mHeroCardUI.SetLevelUpCallBack(FrushPanel);
				mHeroCardUI.SetStarUpCallBack(StarUpCallBack);
			}else
			{
				mHeroCardUI.SetNewCardData(npcdata);
			}
			ShowHeroPanel(npcdata);
			SetWeaponData(npcdata.id);
		}

		if(CheckPosBaby(currentPosition))
		{
			// The companion slot reuses the card UI made for hero slots, so it depends on a hero
			// slot having been selected first.
			mHeroCardUI.SetNewCardData(npcdata);
			ShowBabyPanel(npcdata);
		}


	}


	void FrushPanel()
	{
		// The callback may fire after the screen closed; a null UIRoot stops it from touching
		// destroyed widgets.
		if(this.UIRoot == null)
		{
			return;
		}
		// Hides the level-up effect 0.3 s after the level-up callback.
		CSharpEnumerator.Instance.YieldReturn(0.3f,HideLevelEffect);

	}

	void StarUpCallBack()
	{
		if(this.UIRoot == null)
		{
			return;
		}
		// After a star-up every slot item is refreshed, not only the selected one.
		foreach(FormationItem item in mTeamPos.Values)
		{
			item.Fresh();
		}

	}

	void HideLevelEffect()
	{
		if(mLevelUpEffect!=null)
		{
			mLevelUpEffect.gameObject.SetActive(false);
		}

	}


		void SetHeroInfoPanel(NpcObject npcdata)
		{

		// Fills the labels shared by hero and companion panels. The next-level values come from
		// the npc, and the level text uses the "levelformal2" format with current and max level.
		HeroData herodata=ConfigManager.Instance.HeroConfigClass.GetHeroData(npcdata.npcId);

		mHeroInfoText.text=herodata.desc;


			string currentlevel=TextItemManager.getInstance().GetText("levelformal2");

		mHeroOriLevel.text=string.Format(currentlevel,npcdata.level,herodata.levelmax);

		mHeroOriAttack.text=npcdata.GetNpcAttack().ToString();
		mHeroNextAttack.text=npcdata.GetNpcNextAttack().ToString();
		mHeroOriHp.text=npcdata.GetNpcHp().ToString();
		mHeroNextHp.text=npcdata.GetNpcNextHp().ToString();

		// The bar is 217 wide at max level. For example, level 30 of 60 gives 0.5, so width 108
		// after truncating 108.5.
		float percent=(float)npcdata.level/(float)herodata.levelmax;
		mLevelPower.width=(int)(217*percent);
	}
	/**
	 * 展示英雄的panel
	 * **/
		void ShowHeroPanel(NpcObject npcdata)
	{

		// Hero layout: weapon and equipment icons shown, companion hint hidden. Below max level
		// the cost, next-stat labels and arrows show; at max they are hidden and the max-level
		// hint shows instead.
		HeroInfoPanel.FindChild("level").gameObject.SetActive(true);
		mBabyHint.gameObject.SetActive(false);
		mCardIconItem.gameObject.SetActive(true);
		mCardIconItem2.gameObject.SetActive(true);
		if(!npcdata.isLevelMax())
		{
			mHeroLevelUpSuperBtn.SetActive(true);
			mHeroLevelUpBtn.SetActive(true);
			mCardLevelHint.SetActive(false);

			mCost.SetActive(true);
			mHeroOriLevel.gameObject.SetActive(true);

			// The cost is looked up with type 1 and the current level. Its coin and gold go into
			// the labels that the red-dot check parses.
			UpGradeData upCost=ConfigManager.Instance.GameConfigClass.GetUpdateCost(1,npcdata.level);
			mGoleCost.text=upCost.coin+string.Empty;
			mDemoCost.text=upCost.gold+string.Empty;


			mHeroNextAttack.gameObject.SetActive(true);
			mHeroNextHp.gameObject.SetActive(true);
			HeroInfoPanel.FindChild("prop/hp/arrow").gameObject.SetActive(true);
			HeroInfoPanel.FindChild("prop/attack/arrow").gameObject.SetActive(true);
			mHeroLevelUpSuperBtn.transform.GetComponent<UISprite>().color=Color.white;
			mHeroLevelUpBtn.transform.GetComponent<UISprite>().color=Color.white;

		}else{
			mHeroLevelUpSuperBtn.SetActive(false);
			mHeroLevelUpBtn.SetActive(false);
			mCost.SetActive(false);
			mCardLevelHint.SetActive(true);

			mHeroOriLevel.gameObject.SetActive(false);
			HeroInfoPanel.FindChild("prop/hp/arrow").gameObject.SetActive(false);
			HeroInfoPanel.FindChild("prop/attack/arrow").gameObject.SetActive(false);
			mHeroNextAttack.gameObject.SetActive(false);
			mHeroNextHp.gameObject.SetActive(false);
		}
		// The star-up button is shown only while the npc is below max star.
		if(npcdata.isStarMax())
		{
			mHeroStarUpBtn.SetActive(false);
		}else
		{
			mHeroStarUpBtn.SetActive(true);
		}
	}
		
	/**
	 * 展示baby的panel
	 * **/
	void ShowBabyPanel(NpcObject npcdata)
	{
		// Companion layout: the weapon and equipment icons are hidden and the companion hint
		// shown. The level logic matches ShowHeroPanel, plus a VIP gate on the buttons.
		HeroInfoPanel.FindChild("level").gameObject.SetActive(true);
		mBabyHint.gameObject.SetActive(true);
		mCardIconItem.gameObject.SetActive(false);
		mCardIconItem2.gameObject.SetActive(false);
		if(!npcdata.isLevelMax())
		{
			mHeroLevelUpSuperBtn.SetActive(true);
			mHeroLevelUpBtn.SetActive(true);
			mCardLevelHint.SetActive(false);
			mHeroOriLevel.gameObject.SetActive(true);
			mCost.SetActive(true);

		
		UpGradeData upCost=ConfigManager.Instance.GameConfigClass.GetUpdateCost(1,npcdata.level);
			mGoleCost.text=upCost.coin+string.Empty;
			mDemoCost.text=upCost.gold+string.Empty;

		
		mHeroNextAttack.gameObject.SetActive(true);
		mHeroNextHp.gameObject.SetActive(true);
		HeroInfoPanel.FindChild("prop/hp/arrow").gameObject.SetActive(true);
		HeroInfoPanel.FindChild("prop/attack/arrow").gameObject.SetActive(true);
			
			// Below VIP 4 both buttons turn black and the super button is hidden. For example, VIP
			// 3 leaves a black normal button and no super button, while VIP 4 shows both in white.
			if(ServiceManager.ServiceScene.GetMainRole().GetVip()<4){
				mHeroLevelUpSuperBtn.transform.GetComponent<UISprite>().color=Color.black;
				mHeroLevelUpBtn.transform.GetComponent<UISprite>().color=Color.black;
				mHeroLevelUpSuperBtn.SetActive(false);
			}else{
				mHeroLevelUpSuperBtn.transform.GetComponent<UISprite>().color=Color.white;
				mHeroLevelUpBtn.transform.GetComponent<UISprite>().color=Color.white;
				mHeroLevelUpSuperBtn.SetActive(true);
			}

		}else{
		mHeroLevelUpSuperBtn.SetActive(false);
			mHeroLevelUpBtn.SetActive(false);
			mCost.SetActive(false);
			mCardLevelHint.SetActive(true);

		mHeroOriLevel.gameObject.SetActive(false);
		HeroInfoPanel.FindChild("prop/hp/arrow").gameObject.SetActive(false);
		HeroInfoPanel.FindChild("prop/attack/arrow").gameObject.SetActive(false);
		 mHeroNextAttack.gameObject.SetActive(false);
		 mHeroNextHp.gameObject.SetActive(false);
		}
		if(npcdata.isStarMax())
		{
			mHeroStarUpBtn.SetActive(false);
		}else
		{
			mHeroStarUpBtn.SetActive(true);
		}
	}
	
	/**
	 * 检查是否是源动力位置
	 * **/
	bool CheckPosHero(int pos)
	{
		// Slots 1 to 3 hold heroes; slot 4 is the companion and slot 5 the occupation.
		return pos>=1&&pos<=3;
	}
	bool CheckPosBaby(int pos)
	{
		return pos==4;
	}

		/// <summary>
		/// Items worn by the hero last passed to SetWeaponData. The icon and gem click handlers use
		/// them and the have flags to choose between a detail view and a pick list.
		/// </summary>
		ItemObject  mPreWeapon=null;

		ItemObject mPreEquipment=null;

	bool  haveWeapon=false;
	bool haveEquit=false;

		/**
		 * 设置武器
		 **/
		public  void   SetWeaponData(int equiheroid)
		{
		// The argument is the npc's id, not its npcId. A value of 0 or less changes nothing, so
		// the previous icons and flags stay.
		if(equiheroid>0)
		{
			mPreWeapon=ServiceManager.ServiceScene.GetMainRole().GetWeaponByEquitHeroId(equiheroid);
			mPreEquipment=ServiceManager.ServiceScene.GetMainRole().GetEquipmentByEquitHeroId(equiheroid);
			// An empty weapon slot shows "addpic" with quality-1 frames and no gems. A worn weapon
			// shows its icon, quality frames and gems.
			if(mPreWeapon==null)
			{
				haveWeapon=false;
				mCardIconItem.FindChild("addpic").gameObject.SetActive(true);
				mCardIconItem.FindChild("pic").gameObject.SetActive(false);
				mCardIconItem.FindChild("level").gameObject.SetActive(false);
				mCardIconItem.FindChild("bg").GetComponent<UISprite>().spriteName=LHelp.GetFrameSpriteNameByQuality(1);
				mCardIconItem.FindChild("back").GetComponent<UISprite>().spriteName=LHelp.GetFrameBackSpriteNameByQuality(1);

				mCardIconItem.FindChild("diamonds").gameObject.SetActive(false);

			}else{
				haveWeapon=true;
				Debug.LogError(" mPreWeapon :"+mPreWeapon.itemid);

				ItemsData data=ConfigManager.Instance.ItemsConfigClass.GetItemData(mPreWeapon.itemid);
				mCardIconItem.FindChild("pic").gameObject.SetActive(true);
				mCardIconItem.FindChild("pic").GetComponent<AsynTexture>().ClearData();
				mCardIconItem.FindChild("pic").GetComponent<AsynTexture>().SetData(data.icon,Vector3.one);
				mCardIconItem.FindChild("addpic").gameObject.SetActive(false);
				mCardIconItem.FindChild("level").gameObject.SetActive(true);
				// Displayed level is addlevel+1, so addlevel 0 shows "1".
				mCardIconItem.FindChild("level/num").GetComponent<UILabel>().text=string.Empty+(mPreWeapon.addlevel+1);
				mCardIconItem.FindChild("bg").GetComponent<UISprite>().spriteName=LHelp.GetFrameSpriteNameByQuality(data.quality);
				mCardIconItem.FindChild("back").GetComponent<UISprite>().spriteName=LHelp.GetFrameBackSpriteNameByQuality(data.quality);
				mCardIconItem.FindChild("diamonds").gameObject.SetActive(true);

				SetCardGem(mCardIconItem.FindChild("diamonds"),mPreWeapon.itemid);
			}

			// Same layout rules for the equipment icon as for the weapon icon above.
			if(mPreEquipment==null)
			{
				haveEquit=false;
				mCardIconItem2.FindChild("addpic").gameObject.SetActive(true);
				mCardIconItem2.FindChild("pic").gameObject.SetActive(false);
				mCardIconItem2.FindChild("level").gameObject.SetActive(false);
				mCardIconItem2.FindChild("bg").GetComponent<UISprite>().spriteName=LHelp.GetFrameSpriteNameByQuality(1);
				mCardIconItem2.FindChild("back").GetComponent<UISprite>().spriteName=LHelp.GetFrameBackSpriteNameByQuality(1);
				mCardIconItem2.FindChild("diamonds").gameObject.SetActive(false);
			}else{
				haveEquit=true;
				Debug.LogError(" mPreEquipment :"+mPreEquipment.itemid);
				
				ItemsData data=ConfigManager.Instance.ItemsConfigClass.GetItemData(mPreEquipment.itemid);
				mCardIconItem2.FindChild("pic").gameObject.SetActive(true);
				mCardIconItem2.FindChild("pic").GetComponent<AsynTexture>().ClearData();
				mCardIconItem2.FindChild("pic").GetComponent<AsynTexture>().SetData(data.icon,Vector3.one);
				mCardIconItem2.FindChild("addpic").gameObject.SetActive(false);
				mCardIconItem2.FindChild("level").gameObject.SetActive(true);
				mCardIconItem2.FindChild("level/num").GetComponent<UILabel>().text=string.Empty+(mPreEquipment.addlevel+1);
				mCardIconItem2.FindChild("bg").GetComponent<UISprite>().spriteName=LHelp.GetFrameSpriteNameByQuality(data.quality);
				mCardIconItem2.FindChild("back").GetComponent<UISprite>().spriteName=LHelp.GetFrameBackSpriteNameByQuality(data.quality);
				
				mCardIconItem2.FindChild("diamonds").gameObject.SetActive(true);
				SetCardGem(mCardIconItem2.FindChild("diamonds"),mPreEquipment.itemid);
			}
				}
	}

	void  SetCardGem(Transform gemtrans,int id)
	{
		// Fills three gem slots named "0", "1" and "2". With one gem, slot 0 shows its sprite and
		// slots 1 and 2 are hidden; gems past the third are not shown.
		List<ItemObject> gemlist= ServiceManager.ServiceScene.GetMainRole().GetDiamonodsByEquipmentId(id);
		for(int i=0;i<3;i++)
		{

			if(i<gemlist.Count)
			{
				ItemsData gemdata=ConfigManager.Instance.ItemsConfigClass.GetItemData(gemlist[i].itemid);

				gemtrans.FindChild(i+string.Empty+"/pic").gameObject.SetActive(true);
				gemtrans.FindChild(i+string.Empty+"/pic").GetComponent<UISprite>().spriteName=LHelp.GetGemSpriteName(gemdata.subtype);
			}else{
				gemtrans.FindChild(i+string.Empty+"/pic").gameObject.SetActive(false);
			}
		}
	}
	void CardWeaponClickEvent(GameObject go)
	{
		// A worn weapon opens the equipment detail with type 1. Without one, the weapon pick list
		// opens and "event_014" is sent.
		if(haveWeapon)
		{
			EquitmentDetailController.getInstance().SetType(1);

			EquitmentDetailController.getInstance().SetData(mPreWeapon);
			EquitmentDetailController.getInstance().InitUi();
		}else {
			ShowWeaponCard(1);
			CSharpRoot.Instance.SendEvent("event_014");
		}
	}
	void ShowWeaponCard(object go)
	{

		// Shared with ShowEquipCard on Event_SetHeroEquipChange: argument 1 means weapon, and any
		// other value is ignored here.
		if(((int)go)!=1)
		{
			return ;
		}
		List<ItemObject>  mList=ServiceManager.ServiceScene.GetMainRole().GetWeapons();
		int mLength=0;
		// Counts weapons not worn by anyone (equipheroid 0). With none free, the suit gift bag
		// opens if CheckSuitLimt passes, otherwise the shop with flag 3.
		for(int i=0;i<mList.Count;i++)
		{
			if(mList[i].equipheroid==0)
			{
				mLength++;
			}
		}

		if(mLength>0)
		{
			ShowBtmContent();
			ContentPage(3);
		}else 
		{
			if(ServiceManager.ServiceScene.GetMainRole().CheckSuitLimt())
			{
				SuitgiftbagController.getInstance().InitUI();
			}
			else
			{
				GoShop();
			}
		}

	}

	void GoShop()
	{
		ShopController.getInstance().Setflay(3);
		ShopController.getInstance().InitUI();
	}
	void CardEquitmentClickEvent(GameObject go)
	{
		// Equipment counterpart of CardWeaponClickEvent; it sends "event_015" when nothing is
		// worn.
		if(haveEquit)
		{
			EquitmentDetailController.getInstance().SetType(1);
			
			EquitmentDetailController.getInstance().SetData(mPreEquipment);
			EquitmentDetailController.getInstance().InitUi();
		}else {
			ShowEquipCard (2);
			CSharpRoot.Instance.SendEvent("event_015");
		}
	}
	
	void CardEquitmentSetInEvent(GameObject go)
	{
		// Runs only when equipment is worn. Unsocketed gems are type-5 items with equipitemid 0.
		if(haveEquit)
		{
			List<ItemObject> gemlist= ServiceManager.ServiceScene.GetMainRole().GetItemsByType(5);
			List<ItemObject> EquitDialist=ServiceManager.ServiceScene.GetMainRole().GetDiamondByEquipid(mPreEquipment.itemid);
			int mLenth=0;
			for(int i=0;i<gemlist.Count;i++)
			{
				if(gemlist[i].equipitemid==0){
					mLenth++;
				}
			}
			// With no free gem and none socketed in this item, the gift shop opens at the fourth
			// gift id if CheckDiamon passes, otherwise GoShopGem runs. Otherwise the socket view
			// opens in mode 2.
			if(mLenth==0&&EquitDialist.Count==0)
			{ 
				if(ServiceManager.ServiceScene.GetMainRole().CheckDiamon())
				{
					List<int> mGiftList= ConfigManager.Instance.ChargeShopConfigClass.GetAllGiftShopId();
					// Indexes the fourth entry, so the gift shop id list needs at least four ids.
					GiftShoppingController.getInstance().SetGiftShopTab(mGiftList[3]);
					GiftShoppingController.getInstance().InitUI();
					
				}
				else
				{
					GoShopGem();
				}
				
			}
			else
			{
				EquipmentInfoController.getInstance().SetEquipment(mPreEquipment,2);
				EquipmentInfoController.getInstance().InitUI();
			}

		}
	}

	void CardWeaponSetInEvent(GameObject go)
	{
		// Weapon counterpart of CardEquitmentSetInEvent. It also reports "CardWeaponSetInEvent"
		// through DCEvent and SendEventNew when the socket view opens.
		if(haveWeapon)
		{
			List<ItemObject> gemlist= ServiceManager.ServiceScene.GetMainRole().GetItemsByType(5);

			List<ItemObject> EquitDialist=ServiceManager.ServiceScene.GetMainRole().GetDiamondByEquipid(mPreWeapon.itemid);
			int mLenth=0;
			for(int i=0;i<gemlist.Count;i++)
			{
				if(gemlist[i].equipitemid==0){
					mLenth++;
				}
			}
			if(mLenth==0&&EquitDialist.Count==0)
			{ 
				if(ServiceManager.ServiceScene.GetMainRole().CheckDiamon())
				{
					List<int> mGiftList= ConfigManager.Instance.ChargeShopConfigClass.GetAllGiftShopId();
					GiftShoppingController.getInstance().SetGiftShopTab(mGiftList[3]);
					GiftShoppingController.getInstance().InitUI();
					
				}
				else
				{
					GoShopGem();
				}
				
			}
			else
			{
				EquipmentInfoController.getInstance().SetEquipment(mPreWeapon,2);
				EquipmentInfoController.getInstance().InitUI();
				DCEvent.onEvent("CardWeaponSetInEvent");
                CSharpRoot.Instance.SendEventNew(UmEventDefine.CardWeaponSetInEvent);
			}

		}
	}
	void GoShopGem()
	{
		// Element 0 is read as chapter and 1 as section. For example, [2,2] shows the unlock hint,
		// while [2,3] and [3,1] open the shop.
		List<int> currentSection=ServiceManager.ServiceScene.GetMainRole().GetMissionChapterSection(0);
		// The integral shop needs chapter 2 section 3 or later.
		if(currentSection[0]>2||currentSection[0]==2&&currentSection[1]>=3)
		{
			IntegralShopController.getInstance().InitUI();
		}else
		{
			string mHint=TextItemManager.getInstance().GetText("guidelab_unlocksetin");
			MsgHintController.getInstance().Hint(mHint);
		}
	}
void ShowEquipCard(object go)
	{	
		// Argument 2 means equipment. Free equipment opens list page 4; otherwise the same gift
		// bag or shop fallback as weapons applies.
		if(((int)go)!=2)
		{
			return ;
		}
		List<ItemObject>  mList=ServiceManager.ServiceScene.GetMainRole().GetEquipment();
		int mLength=0;
		for(int i=0;i<mList.Count;i++)
		{
			if(mList[i].equipheroid==0)
			{
				mLength++;
			}
		}
		if(mLength>0)
		{
			ShowBtmContent();
			ContentPage(4);
		}else 
		{


			if(ServiceManager.ServiceScene.GetMainRole().CheckSuitLimt())
			{
				SuitgiftbagController.getInstance().InitUI();
			}
			else
			{
				GoShop();
			}
		}
	}

	
	void CardChangeClickEvent(GameObject go)
	{
		// Counts what could fill the current position; a count above 0 opens its list. It uses
		// position, so after SetSelect it acts on the targeted slot.
		int mLength=0;
		if(CheckPosHero(position))
		{
		// No heroes outside the formation brings up a message box whose confirm opens the shop at
		// flag 2.
		mLength=ServiceManager.ServiceScene.GetMainRole().GetUnFormationNpc().Count;
			if(mLength==0)
			{
				string text=TextItemManager.getInstance().GetText("team_hint_lack_hero");
				MsgBoxController.getInstance().SetContent(text,GoHero,Cancel);
				MsgBoxController.getInstance().InitUI();
			}
	     }else if(CheckPosBaby(position))
		 {
			// Companions are counted from config, not from what the role owns.
			mLength=ConfigManager.Instance.HeroConfigClass.GetBabysData().Count;
		   }else if(position==5)
		   {
			// Minus one for the role's own occupation, which InitPanterList skips. For example, 3
			// occupations give 2 choices.
			mLength=ServiceManager.ServiceScene.GetMainRole().GetOccs().Count-1;
			Debug.LogError("occ length :"+mLength);
			if(mLength==0)
			{
				string text=TextItemManager.getInstance().GetText("team_hint_lack_occ");
				MsgHintController.getInstance().Hint(text);
			}
		   }
		if(mLength>0)
		{
			ShowContent();
		}
		else
		{
			Debug.LogError(" 没有东西 提示要去购买");
		}
	}

	/// <summary>
	/// Cancel action for the message box in CardChangeClickEvent; it does nothing.
	/// </summary>
	void Cancel()
	{

	}
	void GoHero()
	{
		ShopController.getInstance().Setflay(2);
		ShopController.getInstance().InitUI();
	}

	void CardUnLoadClickEvent(GameObject go)
	{
		//判断是否是源动力
		Debug.LogError("position:"+position);
		// Slot 1 cannot be emptied, only swapped. Slots 2 and 3 and slot 4 are taken off, cleared,
		// and a refresh event is dispatched; slot 5 unloads nothing.
		if(CheckPosHero(position))
		{
			if(position==1)
			{
				string text=TextItemManager.getInstance().GetText("team_hint_hero_unload");
				MsgHintController.getInstance().Hint(text);
				//第一个位置只能换
				return;
			}else  {
				NpcObject  npcdata=(NpcObject)preItem.data;
				ServiceManager.ServiceScene.GetMainRole().SetHeroFormationOff(npcdata);
				//清除原本的数据
				preItem.SetData(null);
					
				IClientEventManager.ClientDispatcher.DispatchEvent("Event_UIReFresh",BackUIFrushType.Type_GetHero);
			}
		}
		if(CheckPosBaby(position))
		{
			NpcObject  npcdata=(NpcObject)preItem.data;
			ServiceManager.ServiceScene.GetMainRole().SetHeroFormationOff(npcdata);
			preItem.SetData(null);
			IClientEventManager.ClientDispatcher.DispatchEvent("Event_UIReFresh",BackUIFrushType.Type_GetVip);
		}

		// Moves the highlight to the first filled hero slot. For example, unloading slot 3 while
		// slot 1 is filled selects slot 1.
		for(int i=1;i<4;i++)
		{
			if(mTeamPos[i].data!=null)
			{
				ChangeSelcet(i);
				break;
			}
		}
	}

	void ShowContent()
	{
		ShowBtmContent();
		// Maps hero slots to page 0, the companion to 1 and the occupation to 2.
		if(position>=1&&position<=3)
		{
			ContentPage(0);
		}else if(position==4)
		{
			ContentPage(1);
		}else if(position==5)
		{
			ContentPage(2);
		}
	
	}
	void ShowBtmContent()
	{
		// Side panels slide out over 0.5 s. The bottom list starts after a 0.6 s delay, so it
		// moves in once they have left.
		isFormation=false;

		iTween.MoveTo(mLeftContent.gameObject,iTween.Hash("x",mLeftPositionX1,"time",0.5f,"islocal",true));
		iTween.MoveTo(mRightContent.gameObject,iTween.Hash("x",mRightPositionX1,"time",0.5f,"islocal",true));
		iTween.MoveTo(mBtmContent.gameObject,iTween.Hash("y",0,"time",0.5f,"delay",0.6f,"islocal",true));
	}

	void HideBtmContent()
	{
		FormationItem  fitem=TeamFormationController.getInstance().GetPreItem();
		// An empty target (a list opened from an empty slot with nothing picked) sends position
		// back to the last highlighted slot.
		if(fitem.data==null)
		{
			position=lastPosition;
		}


		isFormation=true;
		// Reverse of ShowBtmContent: the bottom drops to -650 in 0.3 s, and the sides return after
		// a 0.4 s delay. The title width goes back to 90 from the list's 184.
		iTween.MoveTo(mLeftContent.gameObject,iTween.Hash("x",0,"time",0.5f,"delay",0.4f,"islocal",true));
		iTween.MoveTo(mRightContent.gameObject,iTween.Hash("x",0,"time",0.5f,"delay",0.4f,"islocal",true));
		iTween.MoveTo(mBtmContent.gameObject,iTween.Hash("y",mBtmtPositionY1,"time",0.3f,"islocal",true));
		mTitleLabel.spriteName="title04";
		mTitleLabel.width=90;
        // The scroll bar is reset to its start 0.8 s later, ready for the next list.
        CSharpEnumerator.Instance.YieldReturn(0.8f, ResumScroll);
		
	}
	void ResumScroll()
	{
		if(mScrollBar != null)
		{
			
			mScrollBar.value=0;
		}
	}
	override protected void OnClickClose(GameObject go)
	{
		// In slot layout the screen closes, and mode 1 first shows the main city model. With the
		// list out, the button only slides it back and restores the controller's stored item.
		if(isFormation)
		{
			if(mUiType==1)
			{
				MainCityController.getInstance().ShowModel();
				
			}
			base.OnClickClose(go);
		}
		else
		{
			HideBtmContent();
			TeamFormationController.getInstance().SetPreItem(preItem);
		}

		// In both cases the main city's team-formation red dot copies this screen's level-up dot.
		if(mHeroLevelUpBtnRed.activeSelf==true)
		{
			MainCityController.getInstance().GetTeamformationRed().SetActive(true);
		}else
		{
			MainCityController.getInstance().GetTeamformationRed().SetActive(false);
		}
	}

	/**
	 * content的展示切换 存在两个 4个content 一个是源动力 一个是baby不同的显示 是武器 是饰品
	 **/
	void ContentPage(int index)
	{
		// List pages use a title width of 184. Each index activates only its own container under
		// the scroll view, sets the title, and builds or refreshes that list.
		mTitleLabel.width=184;
		if(index==0)
		{
			if(!mHeroTran.gameObject.activeSelf)
			{
				mHeroTran.gameObject.SetActive(true);
			}
			if(mPartnerTrans.gameObject.activeSelf)
			{
				mPartnerTrans.gameObject.SetActive(false);
			}
			if(mBabyTrans.gameObject.activeSelf)
			{
				mBabyTrans.gameObject.SetActive(false);
			}
			if(mWeaponTrans.gameObject.activeSelf)
			{
				mWeaponTrans.gameObject.SetActive(false);
			}
			if(mEquitmentTrans.gameObject.activeSelf)
			{
				mEquitmentTrans.gameObject.SetActive(false);
			}
			// The hero list uses a different title for slot 1 than for slots 2 and 3.
			if(position==1)
			{
				mTitleLabel.spriteName="title07";
			}else
			{
				mTitleLabel.spriteName="title05";
			}
			//调用方法显示卡牌在模板上  首先要确认是什么类型的卡牌 英雄 还是小孩 
			InitHeroCardList();
		}else if(index==1)
		{
			Debug.LogError("in baby");
			if(mHeroTran.gameObject.activeSelf)
			{
				mHeroTran.gameObject.SetActive(false);
			}
			if(mPartnerTrans.gameObject.activeSelf)
			{
				mPartnerTrans.gameObject.SetActive(false);
			}
			if(!mBabyTrans.gameObject.activeSelf)
			{
				mBabyTrans.gameObject.SetActive(true);
			}
			if(mWeaponTrans.gameObject.activeSelf)
			{
				mWeaponTrans.gameObject.SetActive(false);
			}
			if(mEquitmentTrans.gameObject.activeSelf)
			{
				mEquitmentTrans.gameObject.SetActive(false);
			}
			mTitleLabel.spriteName="title06";
			//宝宝
			InitFatherList();
		}else if(index==2)
		{
			if(mHeroTran.gameObject.activeSelf)
			{
				mHeroTran.gameObject.SetActive(false);
			}
			if(!mPartnerTrans.gameObject.activeSelf)
			{
				mPartnerTrans.gameObject.SetActive(true);
			}
			if(mBabyTrans.gameObject.activeSelf)
			{
				mBabyTrans.gameObject.SetActive(false);
			}
			if(mWeaponTrans.gameObject.activeSelf)
			{
				mWeaponTrans.gameObject.SetActive(false);
			}
			if(mEquitmentTrans.gameObject.activeSelf)
			{
				mEquitmentTrans.gameObject.SetActive(false);
			}
			mTitleLabel.spriteName="title06";
			//丹田
			InitPanterList();
		}else if(index==3)
		{
			//武器
			if(mHeroTran.gameObject.activeSelf)
			{
				mHeroTran.gameObject.SetActive(false);
			}
			if(mPartnerTrans.gameObject.activeSelf)
			{
				mPartnerTrans.gameObject.SetActive(false);
			}
			if(mBabyTrans.gameObject.activeSelf)
			{
				mBabyTrans.gameObject.SetActive(false);
			}
			if(!mWeaponTrans.gameObject.activeSelf)
			{
				mWeaponTrans.gameObject.SetActive(true);
			}
			if(mEquitmentTrans.gameObject.activeSelf)
			{
				mEquitmentTrans.gameObject.SetActive(false);
			}
			mTitleLabel.spriteName="title14";
			InitWeaponList();
		}else if(index==4)
		{
			if(mHeroTran.gameObject.activeSelf)
			{
				mHeroTran.gameObject.SetActive(false);
			}
			if(mPartnerTrans.gameObject.activeSelf)
			{
				mPartnerTrans.gameObject.SetActive(false);
			}
			if(mBabyTrans.gameObject.activeSelf)
			{
				mBabyTrans.gameObject.SetActive(false);
			}
			if(mWeaponTrans.gameObject.activeSelf)
			{
				mWeaponTrans.gameObject.SetActive(false);
			}
			if(!mEquitmentTrans.gameObject.activeSelf)
			{
				mEquitmentTrans.gameObject.SetActive(true);
			}
			mTitleLabel.spriteName="title14";
			InitEquipmentList();
		}
		// Saved so FreshSetEquit knows which equipment-type list is open.
		mContentPage=index;
	}

	void InitHeroCardList()
	{
			//获取当前没在阵位的英雄

		if(mHeroInited)
		{
			//刷新

			for(int i=0;i<mHeroCardList.Count;i++)
			{
				mHeroCardList[i].GetShowItem();
			}

			return;
		}
		mHeroInited=true;

		// Builds from npcs not in the formation, sorted by LHelp.mFastHeroCountSort, and places
		// cards 320 apart along x.
		List<NpcObject> mHeroList=ServiceManager.ServiceScene.GetMainRole().GetUnFormationNpc();
		mHeroList=LHelp.mFastHeroCountSort(mHeroList);
		Debug.LogError(" itemlist"+mHeroList.Count);
		for(int i=0;i<mHeroList.Count;i++)
		{
            float width =320;
			HeroCardItem  mItemD=null;
			DragItemData di=new DragItemData();
			di.position=new Vector3(width*i,0,0);
			di.scale=Vector3.one;
			di.parent=mHeroTran;
			di.root=mHeroItem;
			di.index=i;
			mItemD=HeroCardItem.CreatItem(mHeroList[i],di);
			mHeroCardList.Add(mItemD);
		}

        // "btm" sits at the last card's x: 4 heroes put it at 960, and an empty list puts it at 0.
        int mIndex = mHeroList.Count - 1;
		if(mIndex<0)
		{
			mIndex=0;
		}
		mHeroTran.FindChild("btm").localPosition=new Vector3(mIndex*320,0,0);

	}
	
	void InitPanterList()
	{
		//初始化伙伴
		if(mPartnerInited)
		{
			//刷新
			for(int i=0;i<mPartnerCardList.Count;i++)
			{
				mPartnerCardList[i].GetShowItem();
			}
			return;
		}
		mPartnerInited=true;
		int mOcc=ServiceManager.ServiceScene.GetMainRole().GetOcc();
		List<int> mOccList=ServiceManager.ServiceScene.GetMainRole().GetOccs();

		int currentposition=0;
		// currentposition counts only placed cards, so skipping the role's own occupation leaves
		// no gap. For example, occupations [A,B,C] with current B put A at 0, C at 320 and "btm"
		// at 320.
		for(int i=0;i<mOccList.Count;i++)
		{
            PartnerCardItem  mPartner=null;
			//如果是当前角色的job不用显示
			if(mOcc==mOccList[i])
			{
				continue;
			}
			float width=320;
			DragItemData di=new DragItemData();
			di.position=new Vector3(width*currentposition,0,0);
			di.scale=Vector3.one;
			di.parent=mPartnerTrans;
			di.root=mPartnerItem;
			di.index=currentposition;
			mPartner=PartnerCardItem.CreatItem(mOccList[i],di);
			mPartnerCardList.Add(mPartner);
			currentposition++;
		}

        int mIndex = currentposition - 1;

		if(mIndex<0)
		{
			mIndex=0;
		}
		mPartnerTrans.FindChild("btm").localPosition=new Vector3(mIndex*320,0,0);

	}
	void InitFatherList()
	{
		//初始化保安保姆
		if(mBabyInited)
		{
			//刷新
			for(int i=0;i<mBabyCardList.Count;i++)
			{

				mBabyCardList[i].GetShowItem();
			}
			return;
		}
		mBabyInited=true;
		// Built from every config companion entry, not only ones the role owns.
		List<BabyShopData> mBabyList=ConfigManager.Instance.BabyShopConfigClass.GetAllBaby();
		for(int i=0;i<mBabyList.Count;i++)
		{
            float width = 320;
            BabyCardItem mBabyCard = null;
			DragItemData di=new DragItemData();
			di.position=new Vector3(width*i,0,0);
			di.scale=Vector3.one;
			di.parent=mBabyTrans;
			di.root=mBabyItem;
			di.index=i;
			mBabyCard=BabyCardItem.CreatItem(mBabyList[i],di);
			
			mBabyCardList.Add(mBabyCard);
		}

        int mIndex = mBabyList.Count - 1;
        if (mIndex < 0)
		{
			mIndex=0;
		}
        mBabyTrans.FindChild("btm").localPosition = new Vector3(mIndex * 320,0,0);

	}

	/// <summary>
	/// Click throttle. HeroLevelUpEvent clears it and BoolIsCharge sets it back one second later;
	/// clicks in between show the "click_fast" hint.
	/// </summary>
	bool isChage=true;
	void HeroLevelUpEvent(GameObject go)
	{
		if(isChage)
		{
			isChage=false;
			if(CheckPosHero(position)||CheckPosBaby(position))
			{		
				// A true return from the card UI shows the level-up effect, which FrushPanel hides
				// 0.3 s after the card's level-up callback.
				if(mHeroCardUI.HeroLevelUpEvent())
				{
					
					mLevelUpEffect.gameObject.SetActive(true);
				}
			}
			// Recomputes the red dot right away from the cost labels as they stand.
			IsShowmHeroLevelUpBtnRed();
			//等待1秒执行
			CSharpEnumerator.Instance.YieldReturn(1.0f,BoolIsCharge);
		}else
		{
			MsgHintController.getInstance().Hint(TextItemManager.getInstance().GetText("click_fast"));
		}
		
	}
	void BoolIsCharge()
	{
		isChage = true;
	}
	/// <summary>
	/// Shared right panel for both hero and companion slots; ShowHeroPanel and ShowBabyPanel toggle
	/// its children.
	/// </summary>
	Transform HeroInfoPanel;
	UILabel mHeroName;
	UILabel mHeroInfoText;
	UILabel mHeroOriLevel;
	
	UILabel mHeroOriAttack;
	UILabel mHeroOriHp;
	UILabel mHeroOriPower;
	
	UILabel mHeroNextAttack;
	UILabel mHeroNextHp;
	UILabel mHeroNextPower;
	
	GameObject mLevelUpEffect;
	UISprite mLevelPower;
	
	GameObject mBabyHint;
	
	/// <summary>
	/// Its active state gates the red dot: hidden at max level, so no dot.
	/// </summary>
	public GameObject mCost;
	GameObject mHeroLevelUpBtn;
	GameObject mHeroLevelUpSuperBtn;
	GameObject mHeroStarUpBtn;
	
	
	UILabel mGoleCost;
	UILabel mDemoCost;

	Transform WeaponInfoPanel;
	UILabel mWeaponOriLevel;
	UILabel mWeaponOriAttack;
	UILabel mWeaponOriPower;
	UILabel mWeaponNextLevel;
	UILabel mWeaponNextAttack;
	UILabel mWeaponNextPower;
	GameObject mWeaponLevelUpBtn;
	GameObject mWeaponInSetBtn;
	GameObject mWeaponStrengthBtn;
	GameObject mWeaponChangeBtn;

	Transform PartnerInfoPanel;
	UILabel mPartnerSkillName;
	UILabel mPartnerSkillInfo;
	AsynTexture mPartnerSkillIcon;

	GameObject mHeroLevelUpBtnRed;
	bool mIsShow;
	/**
	 * 卡牌升级
	 * **/
	HeroCardData mHeroCardUI;
	bool isLevel=false;
	
	void HeroSuperLevelUpMaxEvent(GameObject go)
	{
		// Slots 1 to 4 call the card UI's super level-up. Unlike HeroLevelUpEvent there is no
		// click throttle here.
		if(CheckPosHero(position)||CheckPosBaby(position))
		{
			//超级升级
			
			mHeroCardUI.SuperHeroLevelUpEventOne();
			
			
			
		}
	}
	void HeroStarUpEvent(GameObject go)
	{
		// Star-up applies to hero slots only; the companion slot does nothing here.
		if(CheckPosHero(position))
		{
			mHeroCardUI.HeroStarUpEventOne();
			
		}
	}
	void  SuperLevelUp()
	{
	}
	private void LevelUpCancel()
	{
	}

	void ClicCardItem(GameObject go)
	{
		// Hero and companion slots both open the hero detail with type 3 and the highlighted
		// item's data.
		if(CheckPosHero(position))
		{
			HeroDetailController.getInstance().SetType(3);
			
			HeroDetailController.getInstance().SetData(preItem.data);
			HeroDetailController.getInstance().InitUi();

		}else if(CheckPosBaby(position))
		{
					HeroDetailController.getInstance().SetType(3);
			HeroDetailController.getInstance().SetData(preItem.data);
		HeroDetailController.getInstance().InitUi();
		}

	}

	void InitWeaponList()
	{
		if(mWeaponInited)
		{
			for(int i=0;i<mWeaponCardList.Count;i++)
			{
			
				//刷新
				mWeaponCardList[i].GetShowItem();
			}
			return;
		}
		mWeaponInited=true;
		List<ItemObject>  countList=new List<ItemObject>();

		// GemInList adds the sorted weapons in reverse order to the empty list.
		countList=GemInList(countList,ServiceManager.ServiceScene.GetMainRole().GetWeapons());
		int currentPosition=0;
		for(int i=0;i<countList.Count;i++)
		{
			
			// Worn weapons are skipped, and currentPosition advances only for placed cards, so the
			// row has no gaps.
			if(countList[i].equipheroid>0)
			{
				//这个英雄有穿戴的了
				continue;
			}
            float width = 320;
            WeaponCardItem mItemD = null;
			DragItemData di=new DragItemData();
			di.position=new Vector3(width*currentPosition,0,0);
			di.scale=Vector3.one;
			di.parent=mWeaponTrans;
			di.root=mWeaponItem;
			di.index=currentPosition;
			mItemD=WeaponCardItem.CreatItem(countList[i],di);
			mWeaponCardList.Add(mItemD);
			currentPosition++;
		}

        int mIndex = currentPosition - 1;
		if(mIndex<0)
		{
			mIndex=0;
		}
        mWeaponTrans.FindChild("btm").localPosition = new Vector3(mIndex * 320, 0, 0);

	}

	void InitEquipmentList()
	{
		if(mEquipmentInited)
		{
			for(int i=0;i<mEquipCardList.Count;i++)
			{
			
				mEquipCardList[i].GetShowItem();
			}
			return;
		}
		mEquipmentInited=true;
		List<ItemObject>  countList=new List<ItemObject>();
		// Same build as InitWeaponList, but for equipment.
		countList=GemInList(countList,ServiceManager.ServiceScene.GetMainRole().GetEquipment());
		int currentPosition=0;
		for(int i=0;i<countList.Count;i++)
		{
			
			if(countList[i].equipheroid>0)
			{
				//这个英雄有穿戴的了
				continue;
			}
            float width = 320;
            EquipCardItem mItemD = null;
			DragItemData di=new DragItemData();
			di.position=new Vector3(width*currentPosition,0,0);
			di.scale=Vector3.one;
			di.parent=mEquitmentTrans;
			di.root=mEquitmentItem;
			di.index=currentPosition;
			mItemD=EquipCardItem.CreatItem(countList[i],di);
			mEquipCardList.Add(mItemD);
			currentPosition++;
		}

        int mIndex = currentPosition - 1;
		if(mIndex<0)
		{
			mIndex=0;
		}
        mEquitmentTrans.FindChild("btm").localPosition = new Vector3(mIndex * 320, 0, 0);

	}
	/// <summary>
	/// Sorts the source list with LHelp.mFastEquipCountSort and appends it to addlist in reverse
	/// order, so the sort's last element becomes the first card. Items already in addlist stay in
	/// front.
	/// </summary>
	private List<ItemObject> GemInList(List<ItemObject> addlist,List<ItemObject> countlist)
	{
		List<ItemObject> sortedList=LHelp.mFastEquipCountSort(countlist);
		// Walks from the end. For example, sorted [a,b,c] is appended as c, b, a.
		for(int j=sortedList.Count-1;j>=0;j--)
		{
			
			addlist.Add(sortedList[j]);
			
		}
		return addlist;
	}
	void SetWeapon(object args)
	{
		// Bound to Event_SetHeroEquip and Event_SetHeroEquipUnLoad together with SetEquipment;
		// argument 1 selects the weapon handler.
		if((int)args!=1)
		{
			return;
		}
		
		// Redraws the card, rebuilds the weapon list from current data, then slides the list away.
		FrushHeroCard();
		ClearWeaponList();
		InitWeaponList();
		HideBtmContent();
	}

	void SetEquipment(object args)
	{
		// Argument 2 selects the equipment handler; it does the same steps for the equipment list.
		if((int)args!=2)
		{
			return;
		}
		FrushHeroCard();
		ClearEquitList();
		InitEquipmentList();
		HideBtmContent();
	}

	void StartFight(GameObject go)
	{
		// Plays the fight button's click particle, then hands off to CarbonMissionController.
		mClickPs.Play();
		CarbonMissionController.getInstance().GetInCarbon();
	}

	void OnClickSkillBtn(GameObject go)
	{
		// Opens the gift shop on a fixed tab id; the gem and suit buttons below do the same with
		// their own ids.
		GiftShoppingController.getInstance().SetGiftShopTab(1028);
        GiftShoppingController.getInstance().InitUI();
	}

	void OnClickBaoshiBtn(GameObject go)
	{
		GiftShoppingController.getInstance().SetGiftShopTab(1010);
        GiftShoppingController.getInstance().InitUI();
	}

	void OnClickSuitBtn(GameObject go)
	{
		GiftShoppingController.getInstance().SetGiftShopTab(1025);
        GiftShoppingController.getInstance().InitUI();
	}
	void RisEventListener()
	{
		//前端修改单个阵位数据 上阵驻位 下阵
		TeamFormationController.getInstance().AddEventListener("ChangeHeroData",ChangeSelcet);
		TeamFormationController.getInstance().AddEventListener("SetHeroPosition",SetPosHero);
		TeamFormationController.getInstance().AddEventListener("ShowCard",SetSelect);
		// Each equip event has two handlers, weapon and equipment. Each one checks the event
		// argument and returns early when it is not its own.
		IClientEventManager.ClientDispatcher.AddEventListener("Event_SetHeroEquip",SetWeapon);
		IClientEventManager.ClientDispatcher.AddEventListener("Event_SetHeroEquip",SetEquipment);

		IClientEventManager.ClientDispatcher.AddEventListener("Event_SetHeroEquipUnLoad",SetWeapon);
		IClientEventManager.ClientDispatcher.AddEventListener("Event_SetHeroEquipUnLoad",SetEquipment);
			
		IClientEventManager.ClientDispatcher.AddEventListener("Event_SetHeroEquipChange",ShowWeaponCard);
		IClientEventManager.ClientDispatcher.AddEventListener("Event_SetHeroEquipChange",ShowEquipCard);

		// Both change buttons share one handler that branches on position; both card items
		// likewise share ClicCardItem below.
		UIEventListener.Get(mCardChangeBtn).onClick=CardChangeClickEvent;
		UIEventListener.Get(mCardChangeBtn2).onClick=CardChangeClickEvent;
		UIEventListener.Get(mCardUnLoadBtn).onClick=CardUnLoadClickEvent;

		UIEventListener.Get(mHeroLevelUpBtn).onClick=HeroLevelUpEvent;
		UIEventListener.Get(mHeroLevelUpSuperBtn).onClick=HeroSuperLevelUpMaxEvent;
		UIEventListener.Get(mHeroStarUpBtn).onClick=HeroStarUpEvent;
		UIEventListener.Get(mCardIconItem.gameObject).onClick=CardWeaponClickEvent;
		UIEventListener.Get(mCardIconItem2.gameObject).onClick=CardEquitmentClickEvent;
		UIEventListener.Get(mCardIconItem.FindChild("diamonds/bg").gameObject).onClick=CardWeaponSetInEvent;
		UIEventListener.Get(mCardIconItem2.FindChild("diamonds/bg").gameObject).onClick=CardEquitmentSetInEvent;

		UIEventListener.Get(mCardItem.gameObject).onClick=ClicCardItem;
		UIEventListener.Get(mCardItem2.gameObject).onClick=ClicCardItem;
		UIEventListener.Get(mFightBtn).onClick=StartFight;

		UIEventListener.Get(mSuit).onClick=OnClickSuitBtn;
		UIEventListener.Get(mSkill).onClick=OnClickSkillBtn;
		UIEventListener.Get(mBaoshi).onClick=OnClickBaoshiBtn;


	}
	void RemoveListener()
	{
		
		// Removes the controller and dispatcher listeners added in RisEventListener and sets the
		// button click handlers to null.
		TeamFormationController.getInstance().RemoveEventListener("ChangeHeroData",ChangeSelcet);
		TeamFormationController.getInstance().RemoveEventListener("SetHeroPosition",SetPosHero);
		TeamFormationController.getInstance().RemoveEventListener("ShowCard",SetSelect);
		
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_SetHeroEquipUnLoad",SetWeapon);
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_SetHeroEquipUnLoad",SetEquipment);
		
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_SetHeroEquipChange",ShowWeaponCard);
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_SetHeroEquipChange",ShowEquipCard);
		
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_SetHeroEquip",SetWeapon);
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_SetHeroEquip",SetEquipment);

		UIEventListener.Get(mCardChangeBtn).onClick=null;
		UIEventListener.Get(mCardChangeBtn2).onClick=null;
		UIEventListener.Get(mCardUnLoadBtn).onClick=null;
		
		UIEventListener.Get(mHeroLevelUpBtn).onClick=null;
		UIEventListener.Get(mHeroLevelUpSuperBtn).onClick=null;
		UIEventListener.Get(mHeroStarUpBtn).onClick=null;
		UIEventListener.Get(mCardIconItem.gameObject).onClick=null;
		UIEventListener.Get(mCardIconItem2.gameObject).onClick=null;
		
		
		UIEventListener.Get(mCardItem.gameObject).onClick=null;
		UIEventListener.Get(mCardItem2.gameObject).onClick=null;
		UIEventListener.Get(mFightBtn).onClick=null;

		UIEventListener.Get(mSuit).onClick=null;
		UIEventListener.Get(mSkill).onClick=null;
		UIEventListener.Get(mBaoshi).onClick=null;
	}
	override  public void Destroy()
	{
		// Listeners come off first, then the card UI is destroyed, then the base screen.
		RemoveListener();

		mHeroCardUI.OnDestroy();
		mHeroCardUI=null;
		base.Destroy();
		
	}
	
	
	
}
