/*
 * Runs the in-fight heads-up display: Init looks up every widget by a fixed child path, fills the
 * hero, baby and switch-slot views from FightManager, and wires button and client-event handlers.
 * Each action button checks the fight-state guards, then spends an item, gold or MP, or opens a
 * purchase popup, and raises a cooldown flag. OnUpdate, called every frame, drains those
 * cooldowns, regenerates MP once per real second, expires combos, repeats attacks while the attack
 * button is held and refreshes item counts. Purchases begun from the item buttons set static flags
 * that OnPayCallBack reads when the payment result event arrives. Destroy must run to unregister
 * what RisEventListener registered.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIFightHero : UIBase
{
	/// <summary>
	/// Width in local units over which the three star markers are spread in InitTimeStars.
	/// </summary>
	private const int TimeStarLength = 134;

	/// <summary>
	/// Seconds added to a star's over-time to form the hint time passed to FightStar.CreatStar.
	/// </summary>
	private const int TimeStarHintTime = 10;

	/// <summary>
	/// Elapsed-time fill bar; assigned only in InitTimeStars, so SetTimeLabel skips it while it is
	/// null.
	/// </summary>
	private UISprite timebar;

	/// <summary>
	/// Stays null unless InitTimeStars runs for fight type 1.
	/// </summary>
	private List<FightStar> mTimeStars;

	private GameObject mTimeStarTrans;

	private GameObject mTimeBarEffect;

	private GameObject mAttack0;

	private GameObject mAttack1;

	/// <summary>
	/// Cooldown overlay for button 1; its fillAmount runs from 1 down to about 0 while isCd1 is
	/// set. The other *_1 sprites work the same way for their buttons.
	/// </summary>
	private UISprite mAttack1_1;

	private UILabel mCDLabel1;

	private UILabel mMoneyLabel1;

	private GameObject mAttack2;

	private UISprite mAttack2_1;

	private UILabel mCDLabel2;

	private GameObject mAttack3;

	private UISprite mAttack3_1;

	private UILabel mCDLabel3;

	private UILabel mMoneyLabel3;

	private GameObject mItem0;

	private UISprite mItem0_1;

	private UILabel mItem0Label;

	private UILabel mCDItemLabel0;

	private GameObject mItemDiamond0;

	private GameObject mItemEffect0;

	private GameObject mItem1;

	private UISprite mItem1_1;

	private UILabel mItem1Label;

	private UILabel mCDItemLabel1;

	private GameObject mItemDiamond1;

	private GameObject mSound;

	/// <summary>
	/// Cooldown lengths in seconds. Init replaces mAttack1Cold with 15 and mAttack3Cold with the cd
	/// of skill 4003, and SetHeroSkill sets mAttack2Cold from the hero's skill config.
	/// </summary>
	private float mAttack1Cold = 1f;

	private float mAttack2Cold = 2f;

	private float mAttack3Cold = 3f;

	private float mItem0Cold = 12f;

	private float mItem1Cold = 12f;

	/// <summary>
	/// Shared lock set by skill 2 and the super skill; while true, buttons 1 to 3 ignore clicks
	/// until CdAll has counted cdAll down.
	/// </summary>
	private bool isCdAll;

	private bool isCd1;

	private bool isCd2;

	private bool isCd3;

	private bool itemCd0;

	private bool itemCd1;

	/// <summary>
	/// Seconds left on the shared lock; CdAll sets it back to 1 each time the lock clears.
	/// </summary>
	private float cdAll = 1f;

	private UISprite mMpSprite;

	private Transform mHeroTrans;

	/// <summary>
	/// MP is kept in this UI rather than read from the fight model: skill 2 spends it, item 1 adds
	/// 45, and OnUpdate regenerates 1 per second, always clamped to mMaxMp.
	/// </summary>
	private int mMaxMp = 60;

	private int mCurrentMp = 60;

	private List<HeroItem> herolists;

	private HeroItem mBabyItem;

	private int mHeroId;

	private int mSkillId1 = -1;

	/// <summary>
	/// Skill id of button 2; mAttack2Btn refuses to act while it is still -1, before SetHeroSkill
	/// has run.
	/// </summary>
	private int mSkillId2 = -1;

	private UILabel mSkill3NumLabel;

	private UILabel mTimeLabel;

	private UILabel mSectionLabel;

	/// <summary>
	/// Total fight seconds, set only in InitTimeStars; SetTimeLabel divides by it.
	/// </summary>
	private int mFightTime;

	/// <summary>
	/// Entry 0 is the starting main role and the rest follow GetOtherFightModels order. The list
	/// index equals the numeric name of the content/CB/&lt;i&gt; slot, which OnClickChangeHero
	/// parses back into an index.
	/// </summary>
	private List<FightHeroSelect> mHeroSelects;

	private List<Transform> mHeroSelectUIs;

	/// <summary>
	/// Id of the model currently fighting; passed as the outgoing id to ChangeMainRole.
	/// </summary>
	private int mLastSelectId;

	private Transform mCombo;

	private UISprite mComboNum0;

	private UISprite mComboNum1;

	private GameObject mNums;

	/// <summary>
	/// Seconds since the last Combo call; once it passes mComboTime, OnUpdate resets the count and
	/// hides the combo widget.
	/// </summary>
	private float mComboIndex;

	private int mComboNum;

	private bool mComboing;

	private float mComboTime = 2f;

	/// <summary>
	/// Real-time stamp of the last MP regen tick. realtimeSinceStartup is not scaled by
	/// Time.timeScale, unlike the deltaTime-driven cooldowns.
	/// </summary>
	private float mMpStartTime;

	private float mMpCurrentTime;

	private GameObject mDanger;

	private GameObject mPause;

	private UILabel mWaveLabel;

	private GameObject mBossPanel;

	private int mMaxBossHp = 100;

	private int mCurrentBossHp = 100;

	private int mMaxBossWidth;

	private int mMinBossWidth;

	private GameObject mKO;

	private GameObject mRound;

	private GameObject mKaishi;

	private bool mItemChanged;

	/// <summary>
	/// Hold-to-attack state: set while the attack button is pressed, and mClickPressIndex gathers
	/// the time toward the next repeat.
	/// </summary>
	private bool mClickPressed;

	private float mClickPressIndex;

	/// <summary>
	/// Static purchase-intent flags shared by every instance. The item buttons set them when they
	/// open a gift popup, OnPayCallBack uses and clears them, and Init resets them.
	/// </summary>
	public static bool isBuyItem01;

	public static bool isbuyItem02;

	public static bool isbuyXJQH;

	private GameObject mTryBaby;

	/// <summary>
	/// Makes ShowKO take effect at most once per instance.
	/// </summary>
	private bool mShowKOed;

	/// <summary>
	/// Charge id last offered by the speed button's gift popup.
	/// </summary>
	private int popu;

	/// <summary>
	/// Created on the first ShowBoss and reused by later calls.
	/// </summary>
	private BossHpData mBossHpData;

	public override void OnInit()
	{
		// The base init runs first, then the widget setup; the MP regen clock starts only after
		// setup is done.
		base.OnInit();
		Init();
		this.mMpStartTime = Time.realtimeSinceStartup;
	}

	private void Init()
	{
		this.herolists = new List<HeroItem>();
		// All paths must exist in the prefab: FindChild returns null for a missing child, and the
		// .gameObject or GetComponent access then throws.
		this.mAttack0 = base.transform.FindChild("content/RB/content/skillitem/skill0/Btn/Btn0").gameObject;
		this.mAttack1 = base.transform.FindChild("content/RB/content/skillitem/skill1/Btn/Btn1").gameObject;
		this.mAttack1_1 = base.transform.FindChild("content/RB/content/skillitem/skill1/Btn/Btn1bg").GetComponent<UISprite>();
		this.mCDLabel1 = base.transform.FindChild("content/RB/content/skillitem/skill1/Btn/LabelCD").GetComponent<UILabel>();
		this.mAttack2 = base.transform.FindChild("content/RB/content/skillitem/skill2/Btn/Btn2").gameObject;
		this.mAttack2_1 = base.transform.FindChild("content/RB/content/skillitem/skill2/Btn/Btn2bg").GetComponent<UISprite>();
		this.mCDLabel2 = base.transform.FindChild("content/RB/content/skillitem/skill2/Btn/LabelCD").GetComponent<UILabel>();
		this.mAttack3 = base.transform.FindChild("content/RB/content/skillitem/skill3/Btn/Btn3").gameObject;
		this.mAttack3_1 = base.transform.FindChild("content/RB/content/skillitem/skill3/Btn/Btn3bg").GetComponent<UISprite>();
		this.mCDLabel3 = base.transform.FindChild("content/RB/content/skillitem/skill3/Btn/LabelCD").GetComponent<UILabel>();
		this.mSkill3NumLabel = base.transform.FindChild("content/RB/content/skillitem/skill3/Btn/Label").GetComponent<UILabel>();
		this.mMoneyLabel3 = base.transform.FindChild("content/RB/content/skillitem/skill3/Btn/LabelMoney").GetComponent<UILabel>();
		this.mMoneyLabel1 = base.transform.FindChild("content/RB/content/skillitem/skill1/Btn/LabelMoney").GetComponent<UILabel>();
		this.mTimeLabel = base.transform.FindChild("content/CT/TimeLabel").GetComponent<UILabel>();
		this.mTimeStarTrans = base.transform.FindChild("content/CT/stars").gameObject;
		this.mSectionLabel = base.transform.FindChild("content/CT/SectionLabel").GetComponent<UILabel>();
		this.mWaveLabel = base.transform.FindChild("content/RB/content/LabelWave").GetComponent<UILabel>();
		this.mHeroTrans = base.transform.FindChild("content/LT/content/player");
		this.mCombo = base.transform.FindChild("content/LT/combo");
		this.mNums = base.transform.FindChild("content/LT/combo/nums").gameObject;
		this.mComboNum0 = base.transform.FindChild("content/LT/combo/nums/num0").GetComponent<UISprite>();
		this.mComboNum1 = base.transform.FindChild("content/LT/combo/nums/num1").GetComponent<UISprite>();
		this.mDanger = base.transform.FindChild("content/CC/Sprite").gameObject;
		this.mMpSprite = base.transform.FindChild("content/LT/content/player/sp/power").GetComponent<UISprite>();
		this.mSound = base.transform.FindChild("content/RB/content/skillitem/sound").gameObject;
		this.mItem0 = base.transform.FindChild("content/RB/content/skillitem/item0/Btn/Btn3").gameObject;
		this.mItem0_1 = base.transform.FindChild("content/RB/content/skillitem/item0/Btn/Btn3bg").GetComponent<UISprite>();
		this.mItem0Label = base.transform.FindChild("content/RB/content/skillitem/item0/Btn/Label").GetComponent<UILabel>();
		this.mCDItemLabel0 = base.transform.FindChild("content/RB/content/skillitem/item0/Btn/LabelCD").GetComponent<UILabel>();
		this.mItemDiamond0 = base.transform.FindChild("content/RB/content/skillitem/item0/Btn/diamond").gameObject;
		this.mItemEffect0 = base.transform.FindChild("content/RB/content/skillitem/item0/Btn/quan").gameObject;
		this.mItem1 = base.transform.FindChild("content/RB/content/skillitem/item1/Btn/Btn3").gameObject;
		this.mItem1_1 = base.transform.FindChild("content/RB/content/skillitem/item1/Btn/Btn3bg").GetComponent<UISprite>();
		this.mItem1Label = base.transform.FindChild("content/RB/content/skillitem/item1/Btn/Label").GetComponent<UILabel>();
		this.mCDItemLabel1 = base.transform.FindChild("content/RB/content/skillitem/item1/Btn/LabelCD").GetComponent<UILabel>();
		this.mItemDiamond1 = base.transform.FindChild("content/RB/content/skillitem/item1/Btn/diamond").gameObject;
		this.mPause = base.transform.FindChild("content/RT/stop").gameObject;
		this.mBossPanel = base.transform.FindChild("content/RT/boss").gameObject;
		this.mKO = base.transform.FindChild("content/CC/KO").gameObject;
		this.mRound = base.transform.FindChild("content/CC/round").gameObject;
		this.mKaishi = base.transform.FindChild("content/CC/kaishi").gameObject;
		this.mTryBaby = base.transform.FindChild("content/LT/content/player/trybaby").gameObject;
		this.mSectionLabel.text = FightManager.GetInstance().GetSectionName();
		// Clears purchase intents that a previous fight may have left set.
		isBuyItem01 = false;
		UIFightHero.isbuyItem02 = false;
		// The timer and star bar stay hidden until SetTimeLabel or InitTimeStars shows them.
		this.mTimeLabel.gameObject.SetActive(false);
		this.mTimeStarTrans.SetActive(false);
		RoleObject mainRole = ServiceManager.ServiceScene.GetMainRole();
		int hpItemNum = mainRole.GetItemNum(4001);
		int mpItemNum = mainRole.GetItemNum(4002);
		this.mItem0Label.text = hpItemNum.ToString();
		this.mItem1Label.text = mpItemNum.ToString();
		// The diamond marker on an item button means none are left, so a click goes to gold or
		// purchase.
		if (hpItemNum <= 0)
		{
			this.mItemDiamond0.SetActive(true);
		}
		else
		{
			this.mItemDiamond0.SetActive(false);
		}
		if (mpItemNum <= 0)
		{
			this.mItemDiamond1.SetActive(true);
		}
		else
		{
			this.mItemDiamond1.SetActive(false);
		}
		// CreateHeroUI must run first because SetHeroData writes into the herolists slots it
		// creates.
		this.CreateHeroUI();
		this.SetHeroData();
		this.mHeroSelectUIs = new List<Transform>();
		// Three fixed switch slots; the loop below indexes them by mHeroSelects position, so this
		// assumes no more than three fighting models.
		for (int i = 0; i < 3; i++)
		{
			Transform item = base.transform.FindChild("content/CB/" + i);
			this.mHeroSelectUIs.Add(item);
		}
		this.mHeroSelects = new List<FightHeroSelect>();
		IFightModel mainModel = FightManager.GetInstance().GetMainRole();
		HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(mainModel.heroId);
		FightHeroSelect fightHeroSelect = new FightHeroSelect();
		fightHeroSelect.id = mainModel.id;
		fightHeroSelect.isFight = 1;
		fightHeroSelect.isDie = 0;
		fightHeroSelect.heroId = mainModel.heroId;
		fightHeroSelect.icon = heroData.icon;
		this.mHeroSelects.Add(fightHeroSelect);
		this.mLastSelectId = mainModel.id;
		List<IFightModel> otherFightModels = FightManager.GetInstance().GetOtherFightModels();
		for (int j = 0; j < otherFightModels.Count; j++)
		{
			HeroData otherHeroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(otherFightModels[j].heroId);
			FightHeroSelect otherSelect = new FightHeroSelect();
			otherSelect.id = otherFightModels[j].id;
			otherSelect.isFight = 0;
			otherSelect.isDie = 0;
			otherSelect.heroId = otherFightModels[j].heroId;
			otherSelect.icon = otherHeroData.icon;
			this.mHeroSelects.Add(otherSelect);
		}
		for (int k = 0; k < this.mHeroSelects.Count; k++)
		{
			// Every slot starts hidden. The fighting hero's icon is fully opaque and the others
			// are drawn at half alpha.
			this.mHeroSelectUIs[k].gameObject.SetActive(false);
			this.mHeroSelectUIs[k].FindChild("heroicon").GetComponent<AsynTexture>().SetData(this.mHeroSelects[k].icon, Vector3.one);
			if (this.mHeroSelects[k].isFight == 1)
			{
				this.mHeroSelectUIs[k].FindChild("heroicon").GetComponent<AnimatedAlpha>().alpha = 1f;
			}
			else
			{
				this.mHeroSelectUIs[k].FindChild("heroicon").GetComponent<AnimatedAlpha>().alpha = 0.5f;
			}
		}
		SkillData skillData = ConfigManager.Instance.SkillConfigClass.GetSkillData(4003);
		// Super skill cooldown comes from skill 4003's config, and its charges are the count of
		// item 4003.
		this.mAttack3Cold = skillData.cd;
		int superSkillItemNum = ServiceManager.ServiceScene.GetMainRole().GetItemNum(4003);
		this.mSkill3NumLabel.text = superSkillItemNum.ToString();
		if (superSkillItemNum <= 0)
		{
			this.mMoneyLabel3.gameObject.SetActive(true);
		}
		else
		{
			this.mMoneyLabel3.gameObject.SetActive(false);
		}
		// The speed button's cooldown is fixed at 15 s, the same as the duration of the buff
		// mAttack1Btn applies.
		this.mAttack1Cold = 15f;
		int speedItemNum = ServiceManager.ServiceScene.GetMainRole().GetItemNum(4006);
		if (speedItemNum <= 0)
		{
			this.mMoneyLabel1.gameObject.SetActive(true);
		}
		else
		{
			this.mMoneyLabel1.gameObject.SetActive(false);
		}
		this.SetWave();
		// Must come after mHeroSelectUIs is built, because it binds each slot's heroicon.
		this.RisEventListener();
		FightHeroController.getInstance().CheckUserGuideUi();
		string tryUseInfo = FightManager.GetInstance().GetTryUseInfo();
		// A try-use string of the form "type-id" (for example "2-15" gives type 2 and id 15)
		// pauses the game and opens the try-use UI in place of starting the fight. int.Parse
		// throws if either part is not numeric.
		if (tryUseInfo != string.Empty && GameConfig.GetmNum() == 1)
		{
			IHelp.SetGamePause(true);
			string[] parts = tryUseInfo.Split('-');
			int type = int.Parse(parts[0]);
			int id = int.Parse(parts[1]);
			TryUseController.getInstance().SetType(type);
			TryUseController.getInstance().SetId(id);
			TryUseController.getInstance().InitUI();
		}
		else
		{
			FightManager.GetInstance().SetFightStart(true);
		}
		this.ShowChargeBtn();
	}

	private void ShowChargeBtn()
	{
		// Hides the try-baby button when GetChargeBtn(2, 0) returns false.
		if (!GameConfig.GetChargeBtn(2, 0))
		{
			Debug.Log("mTryBaby.gameObject.SetActive(false)");
			this.mTryBaby.gameObject.SetActive(false);
		}
	}

	public void ShowKO()
	{
		// Returns early if KO was already shown or the widget is gone. Otherwise it shows KO and
		// schedules DelayHideKO 2 seconds later.
		if (this.mShowKOed || this.mKO == null)
		{
			return;
		}
		this.mShowKOed = true;
		this.mKO.SetActive(true);
		CSharpEnumerator.Instance.YieldReturn(2f, new VoidDelegate(this.DelayHideKO));
	}

	public void ShowRound()
	{
		this.mRound.gameObject.SetActive(true);
		// The localized guidelab_nextroundhint text is formatted with the current wave as {0}, and
		// the banner is cleared after 3 seconds.
		int currentWave = FightHeroController.getInstance().GetCurrentWave();
		UILabel label = this.mRound.transform.FindChild("label").GetComponent<UILabel>();
		string text = TextItemManager.getInstance().GetText("guidelab_nextroundhint");
		text = string.Format(text, currentWave);
		label.text = text;
		CSharpEnumerator.Instance.YieldReturn(3f, new VoidDelegate(this.ReClearRound));
	}

	private void ReClearRound()
	{
		if (this.mRound == null)
		{
			return;
		}
		// Rewinds and re-enables the banner's tweeners so the next ShowRound replays them from the
		// start. Label and bg alpha go back to 1 so the banner starts fully visible next time.
		UITweener[] tweeners = this.mRound.GetComponentsInChildren<UITweener>();
		foreach (UITweener tweener in tweeners)
		{
			tweener.ResetToBeginning();
			tweener.enabled = true;
		}
		this.mRound.gameObject.SetActive(false);
		UILabel label = this.mRound.transform.FindChild("label").GetComponent<UILabel>();
		UISprite bg = this.mRound.transform.FindChild("bg").GetComponent<UISprite>();
		label.alpha = 1f;
		bg.alpha = 1f;
	}

	private void DelayHideKO()
	{
		// The delayed callback can fire after the UI is destroyed, and Unity's null check covers
		// that case.
		if (this.mKO != null)
		{
			this.mKO.SetActive(false);
		}
	}

	public void HideTitle()
	{
		this.mSectionLabel.gameObject.SetActive(false);
	}

	public void ShowKaishi()
	{
		this.mKaishi.SetActive(true);
		// The start cue's audio plays only when the sound setting equals 1; the cue hides after 2
		// seconds.
		if (IHelp.GetSound() == 1)
		{
			this.mKaishi.GetComponent<AudioSource>().Play();
		}
		CSharpEnumerator.Instance.YieldReturn(2f, new VoidDelegate(this.DelayHideKaishi));
	}

	private void DelayHideKaishi()
	{
		if (this.mKaishi != null)
		{
			this.mKaishi.SetActive(false);
		}
	}

	public void SetWave()
	{
		int currentWave = FightHeroController.getInstance().GetCurrentWave();
		int maxWave = FightHeroController.getInstance().GetMaxWave();
		string text = TextItemManager.getInstance().GetText("WaveNum");
		// Re-shows the wave label and its sibling Label if ShowBoss or a first-fight layout hid
		// them. The WaveNum text takes the current wave as {0} and the max wave as {1}, for
		// example 3 and 10.
		if (!this.mWaveLabel.gameObject.activeSelf)
		{
			this.mWaveLabel.transform.parent.FindChild("Label").gameObject.SetActive(true);
			this.mWaveLabel.gameObject.SetActive(true);
		}
		this.mWaveLabel.text = string.Format(text, currentWave.ToString(), maxWave.ToString());
	}

	public void ChangeWave()
	{
		this.SetWave();
	}

	public void ShowDanger(bool show)
	{
		// The danger overlay and the HP item's highlight effect always switch together;
		// SetHeroData drives this from the main role's HP ratio.
		this.mDanger.SetActive(show);
		if (show)
		{
			this.mItemEffect0.SetActive(true);
		}
		else
		{
			this.mItemEffect0.SetActive(false);
		}
	}

	public void Combo()
	{
		// Each hit restarts the 2-second combo window.
		this.mComboing = true;
		this.mComboNum++;
		this.mComboIndex = 0f;
		if (this.mComboNum > 0)
		{
			this.mCombo.gameObject.SetActive(true);
		}
		// FightManager receives the count before it is capped at 99 for the two-digit display.
		FightManager.GetInstance().SetCombo(this.mComboNum);
		if (this.mComboNum > 99)
		{
			this.mComboNum = 99;
		}
		// Splits the count into digit sprites with a leading zero: 37 gives "d3" and "d7", and 5
		// gives "d0" and "d5".
		int tens = this.mComboNum / 10;
		int ones = this.mComboNum - tens * 10;
		this.mComboNum0.spriteName = "d" + tens;
		this.mComboNum1.gameObject.SetActive(true);
		this.mComboNum1.spriteName = "d" + ones;
		// Stops any running tween so rapid hits restart the pop from scale 0.3 to 1 over 0.2 s.
		iTween.Stop(this.mCombo.gameObject);
		this.mCombo.localScale = new Vector3(0.3f, 0.3f, 1f);
		iTween.ScaleTo(this.mCombo.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1f, 1f, 1f), "easeType", iTween.EaseType.easeOutBack));
	}

	public void SetTimeLabel(int time)
	{
		if (this.mTimeLabel != null)
		{
			if (!this.mTimeLabel.gameObject.activeSelf)
			{
				this.mTimeLabel.gameObject.SetActive(true);
			}
			// time is the remaining seconds.
			this.mTimeLabel.text = IHelp.GetTimeFormal(time);
		}
		if (this.timebar != null)
		{
			// Bar fill is the elapsed share: with mFightTime 120 and time 90, the fill is 30 / 120
			// = 0.25.
			int usedTime = this.mFightTime - time;
			float fillAmount = (float)usedTime / (float)this.mFightTime;
			this.timebar.fillAmount = fillAmount;
		}
		if (this.mTimeStars != null)
		{
			// Only stars still alive get the tick, so finished stars stop updating.
			for (int i = 0; i < this.mTimeStars.Count; i++)
			{
				if (this.mTimeStars[i].Alive())
				{
					this.mTimeStars[i].GetTime(time);
				}
			}
		}
	}

	public void InitTimeStars()
	{
		// Timed stars exist only in fight type 1. GetStarTime must hold keys 1 to 3, or the
		// lookups throw KeyNotFoundException.
		if (FightManager.GetInstance().GetFightType() == 1)
		{
			this.mFightTime = FightHeroController.getInstance().GetFightTime();
			this.mTimeStarTrans.SetActive(true);
			this.timebar = base.transform.FindChild("content/CT/stars/shader").GetComponent<UISprite>();
			this.mTimeStars = new List<FightStar>();
			Dictionary<int, int> starTime = FightHeroController.getInstance().GetStarTime();
			for (int i = 1; i < 4; i++)
			{
				Transform starTrans = base.transform.FindChild("content/CT/stars/" + i);
				int overTime = this.mFightTime - starTime[i];
				Debug.Log("overtime :" + overTime + "  mFightTime" + this.mFightTime);
				// When the thresholds of stars 1 and 2 are equal, the markers are placed evenly at
				// x = 0, 60 and 120.
				if (starTime[1] == starTime[2])
				{
					starTrans.localPosition = new Vector3((float)(60 * (i - 1)), 0f, 0f);
				}
				else
				{
					// Otherwise each marker sits at its share of the bar plus a 6-unit step. With
					// mFightTime 120 and starTime[1] 60, overTime is 60 and x = 134 * 60 / 120 + 6
					// = 73.
					starTrans.localPosition = new Vector3(TimeStarLength * (float)overTime / (float)this.mFightTime + (float)(6 * i), 0f, 0f);
				}
				// The hint time is overTime plus 10 seconds.
				FightStar item = FightStar.CreatStar(starTrans, overTime, this.mFightTime - starTime[i] + TimeStarHintTime);
				this.mTimeStars.Add(item);
			}
		}
	}

	private void CreateHeroUI()
	{
		// Slot 0 is the main hero under the player panel. Slots 1 and 2 are the content/CB/hero1
		// and hero2 widgets, and the baby has its own item outside herolists.
		GameObject mainHero = this.mHeroTrans.FindChild("hero0").gameObject;
		HeroItem item = HeroItem.CreateHero(mainHero);
		this.herolists.Add(item);
		for (int i = 1; i < 3; i++)
		{
			GameObject hero = base.transform.FindChild("content/CB/hero" + i).gameObject;
			HeroItem item2 = HeroItem.CreateHero(hero);
			this.herolists.Add(item2);
		}
		GameObject baby = this.mHeroTrans.FindChild("baby").gameObject;
		this.mBabyItem = HeroItem.CreateHero(baby);
	}

	public void SetHeroData()
	{
		IFightModel mainRole = FightManager.GetInstance().GetMainRole();
		// The HP ratio is computed in float. Danger shows at or below 30%: 300 of 1000 gives 0.3,
		// which shows it.
		float hpRate = (float)mainRole.currentHp / (float)mainRole.maxHp;
		if (hpRate <= 0.3f)
		{
			this.ShowDanger(true);
		}
		else
		{
			this.ShowDanger(false);
		}
		List<IFightModel> otherFightModels = FightManager.GetInstance().GetOtherFightModels();
		for (int i = 0; i < this.herolists.Count; i++)
		{
			// Every slot is cleared before refilling, so slots without a model stay empty. Other
			// models go to index j + 1, so at most two fit.
			this.herolists[i].Clear();
		}
		HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(mainRole.heroId);
		this.herolists[0].InitData(mainRole.id, mainRole.heroId, heroData.icon, mainRole.currentHp, mainRole.maxHp);
		this.herolists[0].SetActive(true);
		for (int j = 0; j < otherFightModels.Count; j++)
		{
			int index = j + 1;
			HeroData otherHeroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(otherFightModels[j].heroId);
			this.herolists[index].InitData(otherFightModels[j].id, otherFightModels[j].heroId, otherHeroData.icon, otherFightModels[j].currentHp, otherFightModels[j].maxHp);
			this.herolists[index].SetActive(true);
		}
		// Button 2 always follows the main role's hero skill.
		this.SetHeroSkill(mainRole.heroId);
		IFightModel baby = FightManager.GetInstance().GetBaby();
		if (baby != null)
		{
			HeroData babyHeroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(baby.heroId);
			this.mBabyItem.InitData(baby.id, baby.heroId, babyHeroData.icon, baby.currentHp, baby.maxHp);
			this.mBabyItem.SetActive(true);
		}
		int tryBaby = FightManager.GetInstance().GetTryBaby();
		// The try-baby button shows only when GetTryBaby returns 1.
		if (tryBaby == 1)
		{
			Debug.Log("mTryBaby.SetActive(true);");
			this.mTryBaby.SetActive(true);
		}
		else
		{
			Debug.Log("mTryBaby.SetActive(false);");
			this.mTryBaby.SetActive(false);
		}
	}

	private void SetHeroSkill(int heroId)
	{
		this.mHeroId = heroId;
		HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(heroId);
		SkillData skillData = ConfigManager.Instance.SkillConfigClass.GetSkillData(heroData.skillId);
		// The old texture is cleared before the new skill icon loads; the skill's cd and id
		// replace the button-2 cooldown and skill id.
		this.mAttack2.GetComponent<AsynTexture>().ClearData();
		this.mAttack2.GetComponent<AsynTexture>().SetData(skillData.icon, Vector3.one);
		this.mAttack2Cold = skillData.cd;
		this.mSkillId2 = heroData.skillId;
	}

	private void OnItemChange(object obj)
	{
		// Latches mItemChanged to true; nothing in this class sets it back.
		if (this.mItemChanged)
		{
			return;
		}
		this.mItemChanged = true;
	}

	private void RisEventListener()
	{
		// Four client events plus every button handler. RemoveListener mirrors this list, so a
		// handler added here must also be removed there.
		IClientEventManager.ClientDispatcher.AddEventListener("Event_MainPropertyChange", new ObjectDelegate(this.OnItemChange));
		IClientEventManager.ClientDispatcher.AddEventListener("Event_QuitGame", new ObjectDelegate(this.OnQuitGame));
		IClientEventManager.ClientDispatcher.AddEventListener("Event_PayCallBack", new ObjectDelegate(this.OnPayCallBack));
		IClientEventManager.ClientDispatcher.AddEventListener("Event_VipTryBabyGet", new ObjectDelegate(this.OnTryBabyCallBack));
		UIEventListener.Get(this.mAttack0).onPress = new UIEventListener.BoolDelegate(this.mAttack0Btn);
		UIEventListener.Get(this.mAttack0).onClick = new UIEventListener.VoidDelegate(this.mAttack0BtnClick);
		UIEventListener.Get(this.mAttack1).onClick = new UIEventListener.VoidDelegate(this.mAttack1Btn);
		UIEventListener.Get(this.mAttack2).onClick = new UIEventListener.VoidDelegate(this.mAttack2Btn);
		UIEventListener.Get(this.mAttack3).onClick = new UIEventListener.VoidDelegate(this.mAttack3Btn);
		UIEventListener.Get(this.mItem0).onClick = new UIEventListener.VoidDelegate(this.mItem0Btn);
		UIEventListener.Get(this.mItem1).onClick = new UIEventListener.VoidDelegate(this.mItem1Btn);
		UIEventListener.Get(this.mPause).onClick = new UIEventListener.VoidDelegate(this.OnClickPause);
		UIEventListener.Get(this.mTryBaby).onClick = new UIEventListener.VoidDelegate(this.OnClickTryBaby);
		for (int i = 0; i < this.mHeroSelectUIs.Count; i++)
		{
			UIEventListener.Get(this.mHeroSelectUIs[i].FindChild("heroicon").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickChangeHero);
		}
	}

	private void RemoveListener()
	{
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_MainPropertyChange", new ObjectDelegate(this.OnItemChange));
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_QuitGame", new ObjectDelegate(this.OnQuitGame));
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_PayCallBack", new ObjectDelegate(this.OnPayCallBack));
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_VipTryBabyGet", new ObjectDelegate(this.OnTryBabyCallBack));
		UIEventListener.Get(this.mAttack0).onPress = null;
		UIEventListener.Get(this.mAttack0).onClick = null;
		UIEventListener.Get(this.mAttack1).onClick = null;
		UIEventListener.Get(this.mAttack2).onClick = null;
		UIEventListener.Get(this.mAttack3).onClick = null;
		UIEventListener.Get(this.mItem0).onClick = null;
		UIEventListener.Get(this.mItem1).onClick = null;
		UIEventListener.Get(this.mPause).onClick = null;
		UIEventListener.Get(this.mTryBaby).onClick = null;
		for (int i = 0; i < this.mHeroSelectUIs.Count; i++)
		{
			UIEventListener.Get(this.mHeroSelectUIs[i].FindChild("heroicon").gameObject).onClick = null;
		}
	}

	private void OnTryBabyCallBack(object obj)
	{
		Debug.LogError("OnTryBabyCallBack");
		this.mTryBaby.SetActive(false);
		// VIP levels 1 to 4 map to ids 3100001 to 3100004; any other level leaves tid at 0.
		int vip = ServiceManager.ServiceScene.GetMainRole().GetVip();
		int tid = 0;
		if (vip == 1)
		{
			tid = 3100001;
		}
		else if (vip == 2)
		{
			tid = 3100002;
		}
		else if (vip == 3)
		{
			tid = 3100003;
		}
		else if (vip == 4)
		{
			tid = 3100004;
		}
		// Sets the baby formation, has FightManager build the baby model, then shows the baby slot
		// if a model came back.
		ServiceManager.ServiceScene.GetMainRole().SetBabyFormation(tid, 4);
		FightManager.GetInstance().InitVipBuyBabyModel();
		IFightModel baby = FightManager.GetInstance().GetBaby();
		if (baby != null)
		{
			HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(baby.heroId);
			this.mBabyItem.InitData(baby.id, baby.heroId, heroData.icon, baby.currentHp, baby.maxHp);
			this.mBabyItem.SetActive(true);
		}
	}

	private void OnQuitGame(object obj)
	{
		// Ignores quit while the first-fight guide check returns true. Otherwise it pauses and
		// shows either the end-package popup or the SDK exit; both close paths unpause through
		// CloseQuitGame.
		if (UserGuideController.getInstance().StartCheckFirstFight())
		{
			return;
		}
		IHelp.SetGamePause(true);
		if (GameConfig.GetChargeSuper() == 1)
		{
			EndNovicePackageController.getInstance().SetCloseCallBack(new VoidDelegate(this.CloseQuitGame));
			EndNovicePackageController.getInstance().InitUI();
		}
		else
		{
			ExitController.getInstance().SetCloseCallBack(new VoidDelegate(this.CloseQuitGame));
			CSharpRoot.Instance.SdkExit();
		}
	}

	private void OnPayCallBack(object obj)
	{
		// obj must be the purchased item id string; the cast throws for any other type.
		string iapid = (string)obj;
		// A bought super skill fires at once, just like the item path in mAttack3Btn but without
		// spending an item, and it unpauses the game first.
		if (IAPPropID.IDContrains("Super_Skill", iapid))
		{
			IHelp.SetGamePause(false);
			CSharpInterface.PlayMovie("donghua.mp4");
			if (!this.isCd3)
			{
				this.mAttack3_1.fillAmount = 1f;
				this.isCd3 = true;
				this.isCdAll = true;
			}
			IFightModel mainRole = FightManager.GetInstance().GetMainRole();
			FightSkillManager.GetInstance().PlayBehavior(4003, mainRole);
			SkillData skillData = ConfigManager.Instance.SkillConfigClass.GetSkillData(4003);
			if (skillData.skillsound != string.Empty)
			{
				FightSoundManager.Instance.PlaySound(skillData.skillsound);
			}
		}
		// This check is separate from the one above, so both blocks run if an id matches both. It
		// grants 500 gold, 5 of item 4001, 5 of item 4002 and 2 of item 4003.
		if (IAPPropID.IDContrains("Gold_500", iapid))
		{
			ServiceManager.ServiceScene.GetMainRole().AddGold(500);
			ItemsData itemData = ConfigManager.Instance.ItemsConfigClass.GetItemData(4001);
			ServiceManager.AddItem(4001, 5);
			ServiceManager.UpdateItemInfo(itemData.id, 5);
			ItemsData itemData2 = ConfigManager.Instance.ItemsConfigClass.GetItemData(4002);
			ServiceManager.AddItem(4002, 5);
			ServiceManager.UpdateItemInfo(itemData2.id, 5);
			ItemsData itemData3 = ConfigManager.Instance.ItemsConfigClass.GetItemData(4003);
			ServiceManager.AddItem(itemData3.id, 2);
			ServiceManager.UpdateItemInfo(itemData3.id, 2);
			// Finishes the HP item use that mItem0Btn deferred to this purchase. Each early return
			// leaves the flag set.
			if (UIFightHero.isBuyItem01)
			{
				if (IHelp.GetFightOver() || FightManager.GetInstance().GetBossDie())
				{
					return;
				}
				if (this.itemCd0)
				{
					return;
				}
				IFightModel mainRole2 = FightManager.GetInstance().GetMainRole();
				if (mainRole2 == null)
				{
					return;
				}
				if (mainRole2.state == 500)
				{
					return;
				}
				int itemNum = ServiceManager.ServiceScene.GetMainRole().GetItemNum(4001);
				Debug.Log(itemNum);
				ServiceManager.ServiceScene.GetMainRole().DelItem(4001, 1);
				// The count is read before DelItem, so the label shows the count minus one.
				this.mItem0Label.text = itemNum - 1 + string.Empty;
				if (!this.itemCd0)
				{
					this.mItem0_1.fillAmount = 1f;
					this.itemCd0 = true;
				}
				CSharpRoot.Instance.UseItem("xueping", 1, 1.0);
				this.mSound.SetActive(true);
				this.mSound.SetActive(false);
				// Heal is floor(maxHp * 0.2 + 1000); maxHp 5000 gives 2000.
				int num = Mathf.FloorToInt((float)mainRole2.maxHp * 0.2f + 1000f);
				mainRole2.AddHp(num);
				CSharpRoot.Instance.SendEvent("event_027");
				DCEvent.onEventCount("mItem0Btn", 1);
				UIFightHero.isBuyItem01 = false;
			}
			else if (UIFightHero.isbuyItem02)
			{
				if (IHelp.GetFightOver() || FightManager.GetInstance().GetBossDie())
				{
					return;
				}
				if (this.itemCd1)
				{
					return;
				}
				IFightModel mainRole3 = FightManager.GetInstance().GetMainRole();
				if (mainRole3 == null)
				{
					return;
				}
				if (mainRole3.state == 500)
				{
					return;
				}
				int itemNum2 = ServiceManager.ServiceScene.GetMainRole().GetItemNum(4002);
				ServiceManager.ServiceScene.GetMainRole().DelItem(4002, 1);
				this.mItem1Label.text = itemNum2 - 1 + string.Empty;
				if (!this.itemCd1)
				{
					this.mItem1_1.fillAmount = 1f;
					this.itemCd1 = true;
				}
				CSharpRoot.Instance.UseItem("lanping", 1, 1.0);
				// +45 MP clamped to the cap: from 30 it becomes 75 and is clamped to 60.
				this.mCurrentMp += 45;
				if (this.mCurrentMp > this.mMaxMp)
				{
					this.mCurrentMp = this.mMaxMp;
				}
				this.mSound.SetActive(true);
				this.mSound.SetActive(false);
				this.ChangeMpSprite();
				FightManager.GetInstance().GetMainRole().AddMp();
				CSharpRoot.Instance.SendEvent("event_028");
				DCEvent.onEventCount("mItem1Btn", 1);
				UIFightHero.isbuyItem02 = false;
			}
		}
	}

	private void CloseQuitGame()
	{
		IHelp.SetGamePause(false);
	}

	private void OnClickPause(GameObject go)
	{
		// timeScale 0 freezes every deltaTime-based timer here (cooldowns, combo, hold-repeat).
		// Nothing in this class sets it back.
		Time.timeScale = 0f;
		IHelp.SetGamePause(true);
		FightPauseController.getInstance().InitUI();
	}

	public void HidePause()
	{
		this.mPause.SetActive(false);
	}

	private void OnClickTryBaby(GameObject go)
	{
		// Pauses and opens the VIP UI in try-baby mode at position 3; the result comes back
		// through Event_VipTryBabyGet.
		IHelp.SetGamePause(true);
		VipController.getInstance().SetTryBaby(true);
		VipController.getInstance().SetVipPos(3);
		VipController.getInstance().InitUI();
		CSharpRoot.Instance.SendEvent("event_007");
	}

	public void ChangeHero(int id)
	{
		FightHeroSelect fightHeroSelect = null;
		// External switch by model id. It does nothing if the id is unknown, the hero is dead or
		// the hero is already fighting.
		for (int i = 0; i < this.mHeroSelects.Count; i++)
		{
			if (this.mHeroSelects[i].id == id)
			{
				fightHeroSelect = this.mHeroSelects[i];
				break;
			}
		}
		if (fightHeroSelect == null || fightHeroSelect.isDie == 1 || fightHeroSelect.isFight == 1)
		{
			return;
		}
		fightHeroSelect.isFight = 1;
		for (int j = 0; j < this.mHeroSelects.Count; j++)
		{
			if (this.mHeroSelects[j].id != id)
			{
				this.mHeroSelects[j].isFight = 0;
			}
		}
		FightManager.GetInstance().ChangeMainRole(this.mLastSelectId, fightHeroSelect.id);
		this.ResetSelectHeroUI();
		this.mLastSelectId = fightHeroSelect.id;
		// Clears the skill-2 cooldown flag and hides its countdown label for the incoming hero.
		this.isCd2 = false;
		this.mCDLabel2.gameObject.SetActive(false);
	}

	private void OnClickChangeHero(GameObject go)
	{
		// The slot's parent name is its index ("0", "1" or "2"); int.Parse throws on any other
		// name.
		int index = int.Parse(go.transform.parent.name);
		FightHeroSelect fightHeroSelect = this.mHeroSelects[index];
		if (fightHeroSelect.isDie == 1 || fightHeroSelect.isFight == 1)
		{
			return;
		}
		fightHeroSelect.isFight = 1;
		for (int i = 0; i < this.mHeroSelects.Count; i++)
		{
			if (i != index)
			{
				this.mHeroSelects[i].isFight = 0;
			}
		}
		HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(fightHeroSelect.heroId);
		// Plays the movie before switching when the hero's model string contains either of the two
		// listed ids.
		if (heroData.model.Contains("3000007") || heroData.model.Contains("3000009"))
		{
			CSharpInterface.PlayMovie("donghua.mp4");
		}
		FightManager.GetInstance().ChangeMainRole(this.mLastSelectId, fightHeroSelect.id);
		this.ResetSelectHeroUI();
		this.mLastSelectId = fightHeroSelect.id;
	}

	public void SelectHeroDie(int id)
	{
		int arraySign = -1;
		// Marks the dead hero and finds its index; arraySign stays -1 when the id is unknown.
		for (int i = 0; i < this.mHeroSelects.Count; i++)
		{
			if (this.mHeroSelects[i].id == id)
			{
				this.mHeroSelects[i].isDie = 1;
				this.mHeroSelects[i].isFight = 0;
				arraySign = i;
				break;
			}
		}
		int nextId = -1;
		// Picks the next living hero in rotation order. With three heroes, 0 tries 1 then 2, 1
		// tries 2 then 0, and 2 tries 0 then 1; with two, the other one.
		if (this.mHeroSelects.Count == 2)
		{
			if (arraySign == 0 && this.mHeroSelects[1].isDie == 0)
			{
				nextId = this.mHeroSelects[1].id;
				this.mHeroSelects[1].isFight = 1;
			}
			else if (arraySign == 1 && this.mHeroSelects[0].isDie == 0)
			{
				nextId = this.mHeroSelects[0].id;
				this.mHeroSelects[0].isFight = 1;
			}
		}
		else if (this.mHeroSelects.Count == 3)
		{
			if (arraySign == 0)
			{
				if (this.mHeroSelects[1].isDie == 0)
				{
					nextId = this.mHeroSelects[1].id;
					this.mHeroSelects[1].isFight = 1;
				}
				else if (this.mHeroSelects[2].isDie == 0)
				{
					nextId = this.mHeroSelects[2].id;
					this.mHeroSelects[2].isFight = 1;
				}
			}
			else if (arraySign == 1)
			{
				if (this.mHeroSelects[2].isDie == 0)
				{
					nextId = this.mHeroSelects[2].id;
					this.mHeroSelects[2].isFight = 1;
				}
				else if (this.mHeroSelects[0].isDie == 0)
				{
					nextId = this.mHeroSelects[0].id;
					this.mHeroSelects[0].isFight = 1;
				}
			}
			else if (arraySign == 2)
			{
				if (this.mHeroSelects[0].isDie == 0)
				{
					nextId = this.mHeroSelects[0].id;
					this.mHeroSelects[0].isFight = 1;
				}
				else if (this.mHeroSelects[1].isDie == 0)
				{
					nextId = this.mHeroSelects[1].id;
					this.mHeroSelects[1].isFight = 1;
				}
			}
		}
		// If nobody is left, or there is a single hero or an unknown id, the fight is lost.
		// Otherwise the switch is made with -1 as the outgoing id, since the dead hero is not
		// handed over.
		if (nextId == -1)
		{
			FightManager.GetInstance().FightLose();
		}
		else
		{
			FightManager.GetInstance().ChangeMainRole(-1, nextId);
		}
		this.ResetSelectHeroUI();
	}

	private void ResetSelectHeroUI()
	{
	}

	private void mAttack0BtnClick(GameObject go)
	{
		// A single tap issues one attack command, but only while the fight has started, is not
		// over and no win action is playing.
		if (IHelp.GetFightOver() || IHelp.GetPlayWinAction() || !FightManager.GetInstance().GetFightStart())
		{
			return;
		}
		CommandManager.GetInstance().SetAttackCommand();
	}

	private void mAttack0Btn(GameObject go, bool pressed)
	{
		// On release, the hold timer resets so the next hold waits a full 0.2 s before OnUpdate
		// repeats the attack.
		if (pressed)
		{
			this.mClickPressed = true;
			DCEvent.onEventCount("mAttack0Btn", 1);
		}
		else
		{
			this.mClickPressed = false;
			this.mClickPressIndex = 0f;
		}
	}

	private void mAttack1Btn(GameObject go)
	{
		// The speed skill also respects the shared lock but does not set it.
		if (IHelp.GetFightOver() || IHelp.GetPlayWinAction() || FightManager.GetInstance().GetBossDie() || !FightManager.GetInstance().GetFightStart())
		{
			return;
		}
		if (this.isCdAll)
		{
			return;
		}
		if (this.isCd1)
		{
			return;
		}
		IFightModel mainRole = FightManager.GetInstance().GetMainRole();
		if (mainRole == null)
		{
			return;
		}
		CSharpRoot.Instance.SendEvent("event_024");
		// Pays with one item 4006 if available, else 15 gold. Either way it applies a 15-second
		// buff of type 1 carrying the speed effect instance.
		int itemNum = ServiceManager.ServiceScene.GetMainRole().GetItemNum(4006);
		if (itemNum >= 1)
		{
			ServiceManager.ServiceScene.GetMainRole().DelItem(4006, 1);
			CSharpRoot.Instance.UseItem("doulongjinhua", 1, 1.0);
			this.isCd1 = true;
			FightSoundManager.Instance.PlaySound("force/sound/jiasu");
			string effectPath = "force/effect/jiasu";
			string ABPath = ComTool.GetABNameByPath(effectPath);
			UnityEngine.Object res = IResManager.Instance.GetRes(effectPath, ABPath);
			GameObject go2 = GameObjectTool.Instantiate(res);
			IBuffBase buff = IBuffBase.CreateBuff(1, 15f, go2, mainRole);
			mainRole.AddBuff(buff);
			DCEvent.onEventCount("mAttack1Btn", 1);
		}
		else
		{
			int gold = ServiceManager.ServiceScene.GetMainRole().GetGold();
			if (gold >= 15)
			{
				ServiceManager.ServiceScene.GetMainRole().AddGold(-15);
				CSharpRoot.Instance.UseItem("doulongjinhua", 1, 1.0);
				this.isCd1 = true;
				FightSoundManager.Instance.PlaySound("force/sound/jiasu");
				string effectPath = "force/effect/jiasu";
				string ABPath = ComTool.GetABNameByPath(effectPath);
				UnityEngine.Object res = IResManager.Instance.GetRes(effectPath, ABPath);
				GameObject go2 = GameObjectTool.Instantiate(res);
				IBuffBase buff = IBuffBase.CreateBuff(1, 15f, go2, mainRole);
				mainRole.AddBuff(buff);
				DCEvent.onEventCount("mAttack1Btn", 1);
			}
			else
			{
				// Without enough gold, setting mNum 1 with ZS "1" opens a charge popup (gift popup
				// 1020 for diamond type 1, diamond shop for type 2) and pauses. Other mNum 1 cases
				// and mNum 0 show gold_error and unpause; any other mNum does nothing.
				if (GameConfig.GetmNum() == 1)
				{
					if (GameConfig.GetZS() == "1")
					{
						if (GameConfig.GetChargeDiamondType() == 1)
						{
							GiftPopupController.getInstance().SetCloseCallBack(new VoidDelegate(this.CloseNotDiamondshop));
							GiftPopupController.getInstance().SetData(ConfigManager.Instance.ChargeConfigClass.GetChargeData(1020));
							GiftPopupController.getInstance().SetProp(ConfigManager.Instance.ItemsConfigClass.GetItemData(4006));
							GiftPopupController.getInstance().SetAddProp(true);
							GiftPopupController.getInstance().InitUI();
							this.popu = 1020;
						}
						else if (GameConfig.GetChargeDiamondType() == 2)
						{
							DiamondShopController.getInstance().SetCloseCallBack(new VoidDelegate(this.CloseNotDiamondshop));
							DiamondShopController.getInstance().InitUi();
						}
						IHelp.SetGamePause(true);
						return;
					}
					string hint = TextItemManager.getInstance().GetText("gold_error");
					MsgHintController.getInstance().Hint(hint);
					IHelp.SetGamePause(false);
					return;
				}
				else if (GameConfig.GetmNum() == 0)
				{
					string hint = TextItemManager.getInstance().GetText("gold_error");
					MsgHintController.getInstance().Hint(hint);
					IHelp.SetGamePause(false);
					return;
				}
			}
		}
	}

	private void Cd1()
	{
		if (this.isCd1)
		{
			// Each frame removes deltaTime / cold from the fill. With a 15 s cooldown at 60 fps
			// that is about 0.0011 per frame.
			this.mAttack1_1.fillAmount -= 1f / this.mAttack1Cold * Time.deltaTime;
			if (!this.mCDLabel1.gameObject.activeSelf)
			{
				this.mCDLabel1.gameObject.SetActive(true);
			}
			// The countdown text is fill times cooldown, so fill 0.5 of 15 s shows 7.5.
			float cold = this.mAttack1_1.fillAmount * this.mAttack1Cold;
			this.mCDLabel1.text = IHelp.GetFloatDot(cold, 1);
			// Ends once the fill drops to 0.02 or below, about 0.3 s early for 15 s, then resets
			// the fill to 1 for the next use. Cd2, Cd3, CdItem0 and CdItem1 follow the same
			// scheme.
			if (this.mAttack1_1.fillAmount <= 0.02)
			{
				this.mAttack1_1.fillAmount = 1f;
				this.isCd1 = false;
				this.mCDLabel1.gameObject.SetActive(false);
			}
		}
	}

	private void mAttack2Btn(GameObject go)
	{
		if (IHelp.GetFightOver() || IHelp.GetPlayWinAction() || FightManager.GetInstance().GetBossDie() || !FightManager.GetInstance().GetFightStart())
		{
			return;
		}
		if (this.isCdAll)
		{
			return;
		}
		if (this.isCd2)
		{
			return;
		}
		IFightModel mainRole = FightManager.GetInstance().GetMainRole();
		if (mainRole == null || this.mSkillId2 == -1)
		{
			return;
		}
		SkillData skillData = ConfigManager.Instance.SkillConfigClass.GetSkillData(this.mSkillId2);
		// Skill cost is checked against the UI's MP; if it falls short, a hint shows and no
		// cooldown starts.
		if (this.mCurrentMp < skillData.mp)
		{
			string text = TextItemManager.getInstance().GetText("notenoug_mp");
			MsgHintController.getInstance().Hint(text);
			return;
		}
		if (!this.isCd2)
		{
			this.mAttack2_1.fillAmount = 1f;
			this.isCd2 = true;
			this.isCdAll = true;
		}
		HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(this.mHeroId);
		// MP is spent after the cooldown starts. The skill presentation UI then opens and the
		// camera is retargeted.
		this.mCurrentMp -= skillData.mp;
		this.ChangeMpSprite();
		FightSkillController.getInstance().SetIFightSkillData(mainRole, this.mSkillId2, skillData.name, heroData.modelicon, false);
		FightSkillController.getInstance().InitUI();
		FightManager.GetInstance().SetCameraTarget();
		if (skillData.skillsound != string.Empty)
		{
			FightSoundManager.Instance.PlaySound(skillData.skillsound);
		}
	}

	private void Cd2()
	{
		if (this.isCd2)
		{
			this.mAttack2_1.fillAmount -= 1f / this.mAttack2Cold * Time.deltaTime;
			if (!this.mCDLabel2.gameObject.activeSelf)
			{
				this.mCDLabel2.gameObject.SetActive(true);
			}
			float cold = this.mAttack2_1.fillAmount * this.mAttack2Cold;
			this.mCDLabel2.text = IHelp.GetFloatDot(cold, 1);
			if (this.mAttack2_1.fillAmount <= 0.02)
			{
				this.mAttack2_1.fillAmount = 1f;
				this.isCd2 = false;
				this.mCDLabel2.gameObject.SetActive(false);
			}
		}
	}

	private void mAttack3Btn(GameObject go)
	{
		// The super skill is also blocked while the boss UI is up.
		if (IHelp.GetFightOver() || IHelp.GetPlayWinAction() || FightManager.GetInstance().GetBossDie() || !FightManager.GetInstance().GetFightStart() || FightBossController.getInstance().BossUI)
		{
			return;
		}
		if (this.isCdAll)
		{
			return;
		}
		if (this.isCd3)
		{
			return;
		}
		IFightModel mainRole = FightManager.GetInstance().GetMainRole();
		if (mainRole == null)
		{
			return;
		}
		CSharpRoot.Instance.SendEvent("event_023");
		// Spends one item 4003 if any. With none, it starts a purchase and returns; the paid skill
		// is played later by OnPayCallBack.
		int itemNum = ServiceManager.ServiceScene.GetMainRole().GetItemNum(4003);
		if (itemNum >= 1)
		{
			ServiceManager.ServiceScene.GetMainRole().DelItem(4003, 1);
			this.mSkill3NumLabel.text = itemNum - 1 + string.Empty;
		}
		else
		{
			// GetLineBouns "0" shows the notice UI with Super_SkillPay as its buy action, and "1"
			// requests payment at once.
			if (GameConfig.GetLineBouns() == "0")
			{
				Debug.Log(GameConfig.GetChargeCoinOnline());
				GonggaoController.getInstance().IsBuySuperKill = true;
				GonggaoController.getInstance().BuySuperKillPay = new VoidDelegate(this.Super_SkillPay);
				GonggaoController.getInstance().InitUI();
				DCEvent.onEvent("buy_xj");
				CSharpRoot.Instance.SendEventNew(UmEventDefine.buy_xj);
			}
			else if (GameConfig.GetLineBouns() == "1")
			{
				this.Super_SkillPay();
				DCEvent.onEvent("buy_xj");
				CSharpRoot.Instance.SendEventNew(UmEventDefine.buy_xj);
			}
			return;
		}
		CSharpInterface.PlayMovie("donghua.mp4");
		CSharpRoot.Instance.UseItem("doulongchuji", 1, 1.0);
		if (!this.isCd3)
		{
			this.mAttack3_1.fillAmount = 1f;
			this.isCd3 = true;
			this.isCdAll = true;
		}
		FightSkillManager.GetInstance().PlayBehavior(4003, mainRole);
		SkillData skillData = ConfigManager.Instance.SkillConfigClass.GetSkillData(4003);
		if (skillData.skillsound != string.Empty)
		{
			FightSoundManager.Instance.PlaySound(skillData.skillsound);
		}
	}

	private void Super_SkillPay()
	{
		// Requests payment for Super_Skill; the outcome arrives as Event_PayCallBack.
		DXIGame.Pay("Super_Skill");
	}

	private void Cd3()
	{
		if (this.isCd3)
		{
			this.mAttack3_1.fillAmount -= 1f / this.mAttack3Cold * Time.deltaTime;
			if (!this.mCDLabel3.gameObject.activeSelf)
			{
				this.mCDLabel3.gameObject.SetActive(true);
			}
			float cold = this.mAttack3_1.fillAmount * this.mAttack3Cold;
			this.mCDLabel3.text = IHelp.GetFloatDot(cold, 1);
			if (this.mAttack3_1.fillAmount <= 0.02)
			{
				this.mAttack3_1.fillAmount = 1f;
				this.isCd3 = false;
				this.mCDLabel3.gameObject.SetActive(false);
			}
		}
	}

	private void CdAll()
	{
		if (this.isCdAll)
		{
			// Counts the shared lock down by scaled frame time and clears it at 0.01 s or less.
			this.cdAll -= Time.deltaTime;
			if (this.cdAll <= 0.01)
			{
				this.isCdAll = false;
				this.cdAll = 1f;
			}
		}
	}

	private void OKToShop()
	{
		// Opens the shop with flag 5 and unpauses when it closes.
		ShopController.getInstance().Setflay(5);
		ShopController.getInstance().SetCloseCallBack(new VoidDelegate(this.CloseShop));
		ShopController.getInstance().InitUI();
	}

	private void CloseShop()
	{
		IHelp.SetGamePause(false);
	}

	private void OKToSDKBisha()
	{
		IHelp.SetGamePause(false);
	}

	private void CancelBuy()
	{
		IHelp.SetGamePause(false);
	}

	private void mItem0Btn(GameObject go)
	{
		if (IHelp.GetFightOver() || FightManager.GetInstance().GetBossDie())
		{
			return;
		}
		if (this.itemCd0)
		{
			return;
		}
		IFightModel mainRole = FightManager.GetInstance().GetMainRole();
		if (mainRole == null)
		{
			return;
		}
		if (mainRole.state == 500)
		{
			return;
		}
		// While the first-fight guide check returns true, the heal is free: nothing is spent and
		// no events are sent.
		if (!UserGuideController.getInstance().StartCheckFirstFight())
		{
			int itemNum = ServiceManager.ServiceScene.GetMainRole().GetItemNum(4001);
			// Pays with one item 4001 if available, else 10 gold.
			if (itemNum >= 1)
			{
				ServiceManager.ServiceScene.GetMainRole().DelItem(4001, 1);
				this.mItem0Label.text = itemNum - 1 + string.Empty;
				if (!this.itemCd0)
				{
					this.mItem0_1.fillAmount = 1f;
					this.itemCd0 = true;
				}
				CSharpRoot.Instance.UseItem("xueping", 1, 1.0);
				this.mSound.SetActive(true);
				this.mSound.SetActive(false);
				int hp = Mathf.FloorToInt((float)mainRole.maxHp * 0.2f + 1000f);
				mainRole.AddHp(hp);
				CSharpRoot.Instance.SendEvent("event_027");
				DCEvent.onEventCount("mItem0Btn", 1);
			}
			else
			{
				int gold = ServiceManager.ServiceScene.GetMainRole().GetGold();
				// With no gold at all under mNum 1 and ZS "1", it offers charge 1012 and records
				// the intent in isBuyItem01 so the purchase result can finish the heal.
				if (gold < 10)
				{
					if (gold == 0)
					{
						if (GameConfig.GetmNum() == 1)
						{
							if (GameConfig.GetZS() == "1")
							{
								GiftPopupControllerl2.getInstance().SetCloseCallBack(new VoidDelegate(this.CloseNotDiamondshop));
								List<ChargeData> list = new List<ChargeData>();
								list.Add(ConfigManager.Instance.ChargeConfigClass.GetChargeData(1012));
								GiftPopupControllerl2.getInstance().SetShowGiftList(list);
								GiftPopupControllerl2.getInstance().InitUI();
								list = null;
								UIFightHero.isBuyItem01 = true;
								IHelp.SetGamePause(true);
								return;
							}
							string hint = TextItemManager.getInstance().GetText("gold_error");
							MsgHintController.getInstance().Hint(hint);
							IHelp.SetGamePause(false);
							return;
						}
						else if (GameConfig.GetmNum() == 0)
						{
							string hint = TextItemManager.getInstance().GetText("gold_error");
							MsgHintController.getInstance().Hint(hint);
							IHelp.SetGamePause(false);
							return;
						}
					}
					else
					{
						// With 1 to 9 gold under mNum 1, it opens gift popup 1021 or the diamond
						// shop, depending on diamond type, and pauses.
						if (GameConfig.GetmNum() == 1)
						{
							if (GameConfig.GetChargeDiamondType() == 1)
							{
								GiftPopupController.getInstance().SetCloseCallBack(new VoidDelegate(this.CloseNotDiamondshop));
								GiftPopupController.getInstance().SetData(ConfigManager.Instance.ChargeConfigClass.GetChargeData(1021));
								GiftPopupController.getInstance().SetProp(ConfigManager.Instance.ItemsConfigClass.GetItemData(4001));
								GiftPopupController.getInstance().SetAddProp(true);
								GiftPopupController.getInstance().InitUI();
							}
							else if (GameConfig.GetChargeDiamondType() == 2)
							{
								DiamondShopController.getInstance().SetCloseCallBack(new VoidDelegate(this.CloseNotDiamondshop));
								DiamondShopController.getInstance().InitUi();
							}
							IHelp.SetGamePause(true);
							return;
						}
						else if (GameConfig.GetmNum() == 0)
						{
							string hint = TextItemManager.getInstance().GetText("gold_error");
							MsgHintController.getInstance().Hint(hint);
							IHelp.SetGamePause(false);
							return;
						}
					}
				}
				else
				{
					ServiceManager.ServiceScene.GetMainRole().AddGold(-10);
					if (!this.itemCd0)
					{
						this.mItem0_1.fillAmount = 1f;
						this.itemCd0 = true;
					}
					CSharpRoot.Instance.UseItem("xueping", 1, 1.0);
					this.mSound.SetActive(true);
					this.mSound.SetActive(false);
					int hp = Mathf.FloorToInt((float)mainRole.maxHp * 0.2f + 1000f);
					mainRole.AddHp(hp);
					CSharpRoot.Instance.SendEvent("event_027");
					DCEvent.onEventCount("mItem0Btn", 1);
				}
			}
		}
		else
		{
			if (!this.itemCd0)
			{
				this.mItem0_1.fillAmount = 1f;
				this.itemCd0 = true;
			}
			CSharpRoot.Instance.UseItem("xueping", 1, 1.0);
			this.mSound.SetActive(true);
			this.mSound.SetActive(false);
			int hp = Mathf.FloorToInt((float)mainRole.maxHp * 0.2f + 1000f);
			mainRole.AddHp(hp);
		}
	}

	private void CloseNotDiamondshop()
	{
		IHelp.SetGamePause(false);
	}

	private void CdItem0()
	{
		if (this.itemCd0)
		{
			// Same drain as Cd1 with the 12 s HP item cooldown.
			this.mItem0_1.fillAmount -= 1f / this.mItem0Cold * Time.deltaTime;
			if (!this.mCDItemLabel0.gameObject.activeSelf)
			{
				this.mCDItemLabel0.gameObject.SetActive(true);
			}
			float cold = this.mItem0_1.fillAmount * this.mItem0Cold;
			this.mCDItemLabel0.text = IHelp.GetFloatDot(cold, 1);
			if (this.mItem0_1.fillAmount <= 0.02)
			{
				this.mItem0_1.fillAmount = 1f;
				this.itemCd0 = false;
				this.mCDItemLabel0.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Mirrors mItem0Btn for item 4002, restoring 45 MP instead of healing; the zero-gold intent
	/// goes to isbuyItem02.
	/// </summary>
	private void mItem1Btn(GameObject go)
	{
		if (IHelp.GetFightOver() || FightManager.GetInstance().GetBossDie())
		{
			return;
		}
		if (this.itemCd1)
		{
			return;
		}
		IFightModel mainRole = FightManager.GetInstance().GetMainRole();
		if (mainRole == null)
		{
			return;
		}
		if (mainRole.state == 500)
		{
			return;
		}
		if (!UserGuideController.getInstance().StartCheckFirstFight())
		{
			int itemNum = ServiceManager.ServiceScene.GetMainRole().GetItemNum(4002);
			if (itemNum >= 1)
			{
				ServiceManager.ServiceScene.GetMainRole().DelItem(4002, 1);
				this.mItem1Label.text = itemNum - 1 + string.Empty;
				if (!this.itemCd1)
				{
					this.mItem1_1.fillAmount = 1f;
					this.itemCd1 = true;
				}
				CSharpRoot.Instance.UseItem("lanping", 1, 1.0);
				this.mCurrentMp += 45;
				if (this.mCurrentMp > this.mMaxMp)
				{
					this.mCurrentMp = this.mMaxMp;
				}
				this.mSound.SetActive(true);
				this.mSound.SetActive(false);
				this.ChangeMpSprite();
				FightManager.GetInstance().GetMainRole().AddMp();
				CSharpRoot.Instance.SendEvent("event_028");
				DCEvent.onEventCount("mItem1Btn", 1);
			}
			else
			{
				int gold = ServiceManager.ServiceScene.GetMainRole().GetGold();
				if (gold < 10)
				{
					if (gold == 0)
					{
						if (GameConfig.GetmNum() == 1)
						{
							if (GameConfig.GetZS() == "1")
							{
								GiftPopupControllerl2.getInstance().SetCloseCallBack(new VoidDelegate(this.CloseNotDiamondshop));
								List<ChargeData> list = new List<ChargeData>();
								list.Add(ConfigManager.Instance.ChargeConfigClass.GetChargeData(1012));
								GiftPopupControllerl2.getInstance().SetShowGiftList(list);
								GiftPopupControllerl2.getInstance().InitUI();
								UIFightHero.isbuyItem02 = true;
								list = null;
								IHelp.SetGamePause(true);
								return;
							}
							string hint = TextItemManager.getInstance().GetText("gold_error");
							MsgHintController.getInstance().Hint(hint);
							IHelp.SetGamePause(false);
							return;
						}
						else if (GameConfig.GetmNum() == 0)
						{
							string hint = TextItemManager.getInstance().GetText("gold_error");
							MsgHintController.getInstance().Hint(hint);
							IHelp.SetGamePause(false);
							return;
						}
					}
					else
					{
						if (GameConfig.GetmNum() == 1)
						{
							if (GameConfig.GetChargeDiamondType() == 1)
							{
								GiftPopupController.getInstance().SetCloseCallBack(new VoidDelegate(this.CloseNotDiamondshop));
								GiftPopupController.getInstance().SetData(ConfigManager.Instance.ChargeConfigClass.GetChargeData(1021));
								GiftPopupController.getInstance().SetProp(ConfigManager.Instance.ItemsConfigClass.GetItemData(4002));
								GiftPopupController.getInstance().SetAddProp(true);
								GiftPopupController.getInstance().InitUI();
							}
							else if (GameConfig.GetChargeDiamondType() == 2)
							{
								DiamondShopController.getInstance().SetCloseCallBack(new VoidDelegate(this.CloseNotDiamondshop));
								DiamondShopController.getInstance().InitUi();
							}
							IHelp.SetGamePause(true);
							return;
						}
						else if (GameConfig.GetmNum() == 0)
						{
							string hint = TextItemManager.getInstance().GetText("gold_error");
							MsgHintController.getInstance().Hint(hint);
							IHelp.SetGamePause(false);
							return;
						}
					}
				}
				else
				{
					ServiceManager.ServiceScene.GetMainRole().AddGold(-10);
					if (!this.itemCd1)
					{
						this.mItem1_1.fillAmount = 1f;
						this.itemCd1 = true;
					}
					CSharpRoot.Instance.UseItem("lanping", 1, 1.0);
					this.mCurrentMp += 45;
					if (this.mCurrentMp > this.mMaxMp)
					{
						this.mCurrentMp = this.mMaxMp;
					}
					this.mSound.SetActive(true);
					this.mSound.SetActive(false);
					this.ChangeMpSprite();
					FightManager.GetInstance().GetMainRole().AddMp();
					CSharpRoot.Instance.SendEvent("event_028");
					DCEvent.onEventCount("mItem1Btn", 1);
				}
			}
		}
		else
		{
			if (!this.itemCd1)
			{
				this.mItem1_1.fillAmount = 1f;
				this.itemCd1 = true;
			}
			CSharpRoot.Instance.UseItem("lanping", 1, 1.0);
			this.mCurrentMp += 45;
			if (this.mCurrentMp > this.mMaxMp)
			{
				this.mCurrentMp = this.mMaxMp;
			}
			this.mSound.SetActive(true);
			this.mSound.SetActive(false);
			this.ChangeMpSprite();
			FightManager.GetInstance().GetMainRole().AddMp();
		}
	}

	private void CdItem1()
	{
		if (this.itemCd1)
		{
			this.mItem1_1.fillAmount -= 1f / this.mItem1Cold * Time.deltaTime;
			if (!this.mCDItemLabel1.gameObject.activeSelf)
			{
				this.mCDItemLabel1.gameObject.SetActive(true);
			}
			float cold = this.mItem1_1.fillAmount * this.mItem1Cold;
			this.mCDItemLabel1.text = IHelp.GetFloatDot(cold, 1);
			if (this.mItem1_1.fillAmount <= 0.02)
			{
				this.mItem1_1.fillAmount = 1f;
				this.itemCd1 = false;
				this.mCDItemLabel1.gameObject.SetActive(false);
			}
		}
	}

	private void mStopBtn(GameObject go)
	{
		// Loads the scene named Main.
		SwitchLevel.LoadLevel("Main");
	}

	public void OnUpdate()
	{
		// Inited comes from the base class and guards against running before OnInit.
		if (!this.Inited)
		{
			return;
		}
		RoleObject mainRole = ServiceManager.ServiceScene.GetMainRole();
		// Item counts are re-read every frame so the labels and the diamond and money markers
		// follow purchases and use from any source.
		int hpItemNum = mainRole.GetItemNum(4001);
		int mpItemNum = mainRole.GetItemNum(4002);
		int superSkillItemNum = mainRole.GetItemNum(4003);
		int speedItemNum = mainRole.GetItemNum(4006);
		this.mItem0Label.text = hpItemNum.ToString();
		this.mItem1Label.text = mpItemNum.ToString();
		this.mSkill3NumLabel.text = superSkillItemNum.ToString();
		if (hpItemNum <= 0)
		{
			if (!this.mItemDiamond0.activeSelf)
			{
				this.mItemDiamond0.SetActive(true);
			}
		}
		else if (this.mItemDiamond0.activeSelf)
		{
			this.mItemDiamond0.SetActive(false);
		}
		if (mpItemNum <= 0)
		{
			if (!this.mItemDiamond1.activeSelf)
			{
				this.mItemDiamond1.SetActive(true);
			}
		}
		else if (this.mItemDiamond1.activeSelf)
		{
			this.mItemDiamond1.SetActive(false);
		}
		if (superSkillItemNum <= 0)
		{
			if (!this.mMoneyLabel3.gameObject.activeSelf)
			{
				this.mMoneyLabel3.gameObject.SetActive(true);
			}
		}
		else if (this.mMoneyLabel3.gameObject.activeSelf)
		{
			this.mMoneyLabel3.gameObject.SetActive(false);
		}
		if (speedItemNum <= 0)
		{
			if (!this.mMoneyLabel1.gameObject.activeSelf)
			{
				this.mMoneyLabel1.gameObject.SetActive(true);
			}
		}
		else if (this.mMoneyLabel1.gameObject.activeSelf)
		{
			this.mMoneyLabel1.gameObject.SetActive(false);
		}
		if (this.isCdAll)
		{
			this.CdAll();
		}
		// Each overlay sprite is visible only while its cooldown runs, and the drain step runs in
		// that same frame.
		this.mAttack3_1.gameObject.SetActive(this.isCd3);
		if (this.isCd3)
		{
			this.Cd3();
		}
		this.mAttack2_1.gameObject.SetActive(this.isCd2);
		if (this.isCd2)
		{
			this.Cd2();
		}
		this.mAttack1_1.gameObject.SetActive(this.isCd1);
		if (this.isCd1)
		{
			this.Cd1();
		}
		this.mItem0_1.gameObject.SetActive(this.itemCd0);
		if (this.itemCd0)
		{
			this.CdItem0();
		}
		this.mItem1_1.gameObject.SetActive(this.itemCd1);
		if (this.itemCd1)
		{
			this.CdItem1();
		}
		if (this.mComboing)
		{
			this.mComboIndex += Time.deltaTime;
			if (this.mComboIndex > this.mComboTime)
			{
				this.mComboing = false;
				this.mComboIndex = 0f;
				this.mComboNum = 0;
				this.mCombo.gameObject.SetActive(false);
			}
		}
		this.mMpCurrentTime = Time.realtimeSinceStartup;
		// One MP per real second at most. At the cap, 60 becomes 61, is clamped back to 60, and
		// the bar is not redrawn.
		if (this.mMpCurrentTime - this.mMpStartTime >= 1f)
		{
			this.mCurrentMp++;
			this.mMpStartTime = this.mMpCurrentTime;
			if (this.mCurrentMp > this.mMaxMp)
			{
				this.mCurrentMp = this.mMaxMp;
			}
			else
			{
				this.ChangeMpSprite();
			}
		}
		for (int i = 0; i < this.herolists.Count; i++)
		{
			this.herolists[i].OnUpdate();
		}
		// While the attack button is held, an extra attack command fires every 0.2 s of scaled
		// time.
		if (this.mClickPressed)
		{
			this.mClickPressIndex += Time.deltaTime;
			if (this.mClickPressIndex > 0.2f)
			{
				this.mClickPressIndex = 0f;
				CommandManager.GetInstance().SetAttackCommand();
			}
		}
		if (this.mBossHpData != null)
		{
			this.mBossHpData.OnUpdate();
		}
	}

	public void SetClickPress(bool b)
	{
		// Lets other code start or cancel the hold-repeat and restart its timer.
		this.mClickPressed = b;
		this.mClickPressIndex = 0f;
	}

	public void SetChangeHeroCD(bool _bool)
	{
		for (int i = 0; i < this.herolists.Count; i++)
		{
			this.herolists[i].SetCD(_bool);
		}
	}

	private void ChangeMpSprite()
	{
		// The MP bar is scaled on x by the current share: 30 of 60 gives 0.5.
		float x = (float)this.mCurrentMp / (float)this.mMaxMp;
		this.mMpSprite.transform.localScale = new Vector3(x, 1f, 1f);
		SkillData skillData = ConfigManager.Instance.SkillConfigClass.GetSkillData(this.mSkillId2);
		// Button 2 is dimmed to half alpha while MP is below the skill's cost.
		if (this.mCurrentMp >= skillData.mp)
		{
			this.mAttack2.GetComponent<AnimatedAlpha>().alpha = 1f;
		}
		else
		{
			this.mAttack2.GetComponent<AnimatedAlpha>().alpha = 0.5f;
		}
	}

	public void ChangeHp(int hp, bool isBaby)
	{
		// Non-baby HP changes always go to slot 0, the main role.
		if (!isBaby)
		{
			HeroItem heroItem = this.herolists[0];
			heroItem.ChangeHp(hp);
		}
		else
		{
			this.mBabyItem.ChangeHp(hp);
		}
	}

	public void Relive()
	{
		// Refills MP and revives every active slot. All heroes are marked alive again so
		// SelectHeroDie and the switch buttons accept them.
		this.mCurrentMp = this.mMaxMp;
		this.ChangeMpSprite();
		for (int i = 0; i < this.herolists.Count; i++)
		{
			if (this.herolists[i].GetActive())
			{
				this.herolists[i].Relive();
			}
		}
		for (int j = 0; j < this.mHeroSelects.Count; j++)
		{
			this.mHeroSelects[j].isDie = 0;
		}
		if (this.mBabyItem != null && this.mBabyItem.GetActive())
		{
			this.mBabyItem.Relive();
		}
	}

	public void ShowBoss(int id, int maxHp)
	{
		// The boss bar takes the wave label's place; HideBossHp swaps them back.
		this.mWaveLabel.gameObject.SetActive(false);
		this.mWaveLabel.transform.parent.FindChild("Label").gameObject.SetActive(false);
		if (this.mBossHpData == null)
		{
			this.mBossHpData = BossHpData.CreatBossHp(this.mBossPanel, id, maxHp);
		}
		else
		{
			this.mBossHpData.ReSetBoss(id, maxHp);
		}
	}

	public void HideBossHp()
	{
		this.mWaveLabel.gameObject.SetActive(true);
		this.mWaveLabel.transform.parent.FindChild("Label").gameObject.SetActive(true);
		this.mBossPanel.gameObject.SetActive(false);
	}

	public void ChangeBossHp(int currentHp)
	{
		// ShowBoss must have run first, because mBossHpData is null until then.
		this.mBossHpData.ChangeHp(currentHp);
	}

	public void InitFirstFightUi()
	{
		// Hides almost everything for the guided first fight. The ShowFirst* methods below bring
		// widgets back one step at a time.
		this.mAttack0.transform.parent.gameObject.SetActive(false);
		this.mAttack1.transform.parent.gameObject.SetActive(false);
		this.mAttack2.transform.parent.gameObject.SetActive(false);
		this.mAttack3.transform.parent.gameObject.SetActive(false);
		base.transform.FindChild("content/CB/hero1").gameObject.SetActive(false);
		base.transform.FindChild("content/CB/hero2").gameObject.SetActive(false);
		this.mSectionLabel.gameObject.SetActive(false);
		this.mPause.gameObject.SetActive(false);
		this.mWaveLabel.gameObject.SetActive(false);
		this.mItem0.transform.parent.gameObject.SetActive(false);
		this.mItem0.transform.parent.FindChild("Label").gameObject.SetActive(false);
		this.mItem1.transform.parent.FindChild("Label").gameObject.SetActive(false);
		this.mItem1.transform.parent.gameObject.SetActive(false);
		this.mTimeLabel.gameObject.SetActive(false);
		base.transform.FindChild("content/RB/content/Label").gameObject.SetActive(false);
		base.transform.FindChild("content/CT/bg").gameObject.SetActive(false);
	}

	public void InitSecondFightUi()
	{
		// The second guided fight hides less: the basic attack, skill 2 and both items stay
		// visible.
		base.transform.FindChild("content/CB/hero1").gameObject.SetActive(false);
		base.transform.FindChild("content/CB/hero2").gameObject.SetActive(false);
		this.mAttack1.transform.parent.gameObject.SetActive(false);
		this.mSectionLabel.gameObject.SetActive(false);
		this.mPause.gameObject.SetActive(false);
		this.mWaveLabel.gameObject.SetActive(false);
		this.mTimeLabel.gameObject.SetActive(false);
		base.transform.FindChild("content/RB/content/Label").gameObject.SetActive(false);
		this.mAttack3.transform.parent.gameObject.SetActive(false);
		base.transform.FindChild("content/CT/bg").gameObject.SetActive(false);
	}

	public void FirstAttackShow()
	{
		this.mAttack0.transform.parent.gameObject.SetActive(true);
	}

	public void ShowFirstSkill()
	{
		this.mAttack2.transform.parent.gameObject.SetActive(true);
	}

	public void ShowFirstMagic()
	{
		this.mItem1.transform.parent.gameObject.SetActive(true);
	}

	public void ShowFirstHp()
	{
		this.mItem0.transform.parent.gameObject.SetActive(true);
	}

	public void ShowFirstChange()
	{
		base.transform.FindChild("content/CB/hero1").gameObject.SetActive(true);
	}

	public void ShowFirstChangeHide()
	{
		base.transform.FindChild("content/CB/hero1").gameObject.SetActive(false);
	}

	public void ShowFirstKill()
	{
		this.mAttack3.transform.parent.gameObject.SetActive(true);
	}

	public void ShowBaby()
	{
		IFightModel baby = FightManager.GetInstance().GetBaby();
		if (baby != null)
		{
			HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(baby.heroId);
			this.mBabyItem.InitData(baby.id, baby.heroId, heroData.icon, baby.currentHp, baby.maxHp);
			this.mBabyItem.SetActive(true);
		}
	}

	public override void Destroy()
	{
		// Boss HP cleanup and listener removal follow the base teardown; removal uses the same
		// event names and buttons that RisEventListener bound.
		base.Destroy();
		if (this.mBossHpData != null)
		{
			this.mBossHpData.OnDestroy();
		}
		this.RemoveListener();
	}
}
