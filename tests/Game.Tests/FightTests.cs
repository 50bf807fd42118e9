/*
 * Drives fight levels through the game's own singletons and HUD, checking waves, settlement,
 * relive, hero switching, potions, trials and boss stories. Each test enters a section with Enter,
 * which sets the fight target and loads its level. It then steers the fight by clicking HUD
 * transforms found through UI and advances time with Run, which is the only place frames and
 * script ticks happen here. AttackUntilOver and RunUntilHeroesFall loop in fixed steps until IHelp
 * reports the fight over or a time cap passes. The role and hero come from FightTest's set-up, on
 * statics that GameTest resets before each test.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class FightTests : FightTest
{
	const string Hud = "force/ui/fightherosui/fightui";
	const string Settle = "force/ui/settlementui/settlementui";
	const string Story = "force/ui/storyui/storyui";

	public FightTests()
	{
		// FightTest does not call Boot, so this is the UI Root the fight screens attach to.
		// DontDestroyOnLoad keeps it alive across the scene change that SwitchLevel.LoadLevel
		// makes in Enter.
		GameObject uiRoot = new GameObject("UI Root");
		uiRoot.AddComponent<UIRoot>();
		Object.DontDestroyOnLoad(uiRoot);
	}

	// Enters a section as the mission details do, through the loading of its fight level.
	static void Enter(int chapter, int section)
	{
		// The leading 0 matches the first argument of the GetMissionStar(0, 1, 1) calls that later
		// read this section's stars.
		FightManager.GetInstance().SetCarbon(0, chapter, section);
		SwitchLevel.LoadLevel(ConfigManager.Instance.MissionConfigClass.GetSubMissionData(chapter, section).map);
		// Callers assert on the first wave right after Enter, so these five seconds must cover the
		// level load and the first spawn.
		Run(5f);
	}

	// Presses attack every 0.2 s until the fight is over.
	static void AttackUntilOver(float seconds)
	{
		// UI dereferences GetUI's result, so this throws if the fight HUD is not open yet.
		Transform attack = UI(Hud, "content/RB/content/skillitem/skill0/Btn/Btn0");
		// With 0.2 s steps, a 90 s cap allows up to 450 presses. The loop also stops as soon as
		// IHelp.GetFightOver turns true.
		for (float t = 0f; t < seconds && !IHelp.GetFightOver(); t += 0.2f) {
			// Click(Transform) runs no frame; the Run below supplies it.
			Click(attack);
			Run(0.2f);
		}
	}

	[Fact]
	public void SectionWonByAttackingUntilTheLastWaveSavesItsStars()
	{
		// Zeroing the coins first makes the later 120 exactly what this win added.
		mRole.AddCoin(-mRole.GetCoin());
		Enter(1, 1);
		Assert.Equal("Fight03", Application.loadedLevelName);
		Assert.Equal(1, EnemyWaveManager.GetInstance().GetCurrentWave());
		Assert.Equal(2, FightManager.GetInstance().GetEnemyModels().Count);
		AttackUntilOver(90f);
		IFightModel hero = FightManager.GetInstance().GetMainRole();
		Assert.True(hero.currentHp < hero.maxHp);
		// The wave, enemy and settlement checks are made only after three more seconds of frames
		// following the fight's end.
		Run(3f);
		Assert.Equal(2, EnemyWaveManager.GetInstance().GetCurrentWave());
		Assert.Empty(FightManager.GetInstance().GetEnemyModels());
		Assert.Equal(1, SettleFightController.getInstance().GetFightData().isWin);
		Assert.True(UI(Settle, "content/CC/win").gameObject.activeSelf);
		int star = SettleFightController.getInstance().GetFightData().Star;
		Assert.True(star >= 2);
		Assert.Equal(120, mRole.GetCoin());
		// With every gift bought, the gift button opens the gift shop at its first gift.
		foreach (int id in ConfigManager.Instance.ChargeShopConfigClass.GetAllGiftShopId()) {
			// SetAstrictshop takes a string, so id + string.Empty turns the int id into its text.
			mRole.SetAstrictshop(id + string.Empty);
		}
		Click(UI(Settle, "content/CC/btnlibao"));
		Assert.NotNull(UIManager.GetUI("force/ui/giftshopping/giftshopping"));
		Assert.Equal(1024, GiftShoppingController.getInstance().GetGiftShopTab());
		// The same teardown that Dispose runs comes first. The star compared is then the one
		// ServiceManager's main role reports afterwards, not the settlement's copy.
		Engine.Reset(mDataPath);
		CDataBaseManager.CloseAll();
		Assert.Equal(star, ServiceManager.ServiceScene.GetMainRole().GetMissionStar(0, 1, 1));
	}

	[Fact]
	public void TheBackKeyPausesTheFightUntilTheExitScreenCloses()
	{
		Enter(1, 1);
		Engine.PressKey(KeyCode.Escape);
		// A tenth of a second of frames lets the key be handled before the pause is checked.
		Run(0.1f);
		Assert.True(IHelp.GetGamePause());
		// Click(Transform) runs no frame, so the asserts below show that the close and the unpause
		// both happen inside the click's handler.
		Click(UI(UIDefine.UI_Exit, "content/CC/content/bg 1/backbtn"));
		Assert.Null(UIManager.GetUI(UIDefine.UI_Exit));
		Assert.False(IHelp.GetGamePause());
	}

	// Runs without attacking until the heroes fall, or the given time passes.
	static void RunUntilHeroesFall(float seconds)
	{
		// Half-second steps give at most 180 runs over 90 s. Nothing is pressed, so the hero is
		// left to fall.
		for (float t = 0f; t < seconds && !IHelp.GetFightOver(); t += 0.5f) {
			Run(0.5f);
		}
	}

	[Fact]
	public void FightLostWhenTheHeroFallsAndTheReliveIsRefused()
	{
		Enter(1, 1);
		RunUntilHeroesFall(90f);
		Assert.True(FightManager.GetInstance().GetMainRole().IsDie());
		// The relive screen's close button refuses the relive, and a second of frames then brings
		// the lose settlement.
		Click(UI("force/ui/fightherosui/reliveui", "content/CC/btnclose"));
		Run(1f);
		Assert.Equal(0, SettleFightController.getInstance().GetFightData().isWin);
		Assert.True(UI(Settle, "content/CC/lose").gameObject.activeSelf);
		// A lost section leaves the stored star count at 0.
		Assert.Equal(0, mRole.GetMissionStar(0, 1, 1));
	}

	[Fact]
	public void ReliveBoughtBringsTheHeroBackWithItsCoinsAndItsReliveItem()
	{
		Enter(1, 1);
		RunUntilHeroesFall(90f);
		// The coins are read after the fall but before paying, so the assertion below isolates
		// what the relive purchase adds. For example, 350 coins must become 20350.
		int coin = mRole.GetCoin();
		Click(UI("force/ui/fightherosui/reliveui", "content/CC/btnok"));
		// The level load dropped this set-up's CSharpRoot, whose frames carry the billing answer: it is given here.
		IAPPropID.Init();
		// PayCallBack with the Relive_Charge id answers the purchase that btnok started. The hero
		// is alive, and the relive screen is gone with no frame run.
		CSharpRoot.Instance.PayCallBack(IAPPropID.GetId("Relive_Charge"));
		Assert.False(FightManager.GetInstance().GetMainRole().IsDie());
		Assert.Null(UIManager.GetUI("force/ui/fightherosui/reliveui"));
		Assert.Equal(coin + 20000, mRole.GetCoin());
		Assert.Equal(1, mRole.GetItemNum(4005));
	}

	[Fact]
	public void ReliveItemBringsTheHeroBackWithFullHp()
	{
		// One 4005 is given before the fight. After the fall, the message box's continue button
		// revives the hero at full HP, and the count drops to 0.
		ServiceManager.AddItem(4005, 1);
		Enter(1, 1);
		RunUntilHeroesFall(90f);
		Click(UI(MsgBoxController.getInstance().GetUIPath(), "content/CC/btncontinue"));
		IFightModel hero = FightManager.GetInstance().GetMainRole();
		Assert.False(hero.IsDie());
		Assert.Equal(hero.maxHp, hero.currentHp);
		Assert.True(hero.GetModel().activeSelf);
		Assert.False(IHelp.GetFightOver());
		Assert.Equal(0, mRole.GetItemNum(4005));
		Run(1f);
		// No settlement screen a second later shows that the fight went on.
		Assert.Null(UIManager.GetUI(Settle));
	}

	[Fact]
	public void TouchingAnotherHerosPortraitSwitchesTheFightToHim()
	{
		NpcObject second = ServiceManager.AddNPC(3000004);
		// The second hero sits in formation slot 2, while mHero stays in slot 1 as the starting
		// main role.
		mRole.SetHeroFormationOn(second, 2);
		Enter(1, 1);
		IFightModel first = FightManager.GetInstance().GetMainRole();
		Assert.Equal(mHero.id, first.id);
		Assert.False(FightManager.GetInstance().GetModelById(second.id).GetModel().activeSelf);
		// Three seconds of fighting pass before the spot is taken, so the switch is checked at a
		// position reached in the fight.
		Run(3f);
		Vector3 spot = first.GetPosition();
		Click(UI(Hud, "content/CB/hero1"));
		IFightModel now = FightManager.GetInstance().GetMainRole();
		Assert.Equal(second.id, now.id);
		Assert.False(first.GetModel().activeSelf);
		Assert.True(now.GetModel().activeSelf);
		Assert.Equal(spot, now.GetPosition());
		// The command manager's controller is now the new hero's, which is why the attack presses
		// below reach the enemy.
		Assert.Same(now.GetController(), CommandManager.GetInstance().GetMainRoleController());
		IFightModel enemy = FightManager.GetInstance().GetEnemyModels()[0];
		// The enemy's HP is read before two seconds of attacks; a drop proves that the switched
		// hero deals blows.
		int hp = enemy.currentHp;
		AttackUntilOver(2f);
		Assert.True(enemy.currentHp < hp);
	}

	[Fact]
	public void HpPotionUsedInTheFightHealsTheHeroAndIsSpent()
	{
		ServiceManager.AddItem(4001, 2);
		Enter(1, 1);
		IFightModel hero = FightManager.GetInstance().GetMainRole();
		// Waits until at least 300 HP are missing, so the heal has room to show below the cap.
		while (hero.currentHp > hero.maxHp - 300) {
			Run(0.5f);
		}
		int hp = hero.currentHp;
		Click(UI(Hud, "content/RB/content/skillitem/item0/Btn/Btn3"));
		// The heal is a fifth of maxHp plus 1000, capped at maxHp. Example: maxHp 3000 and hp 2600
		// give 2600 + 600 + 1000 = 4200, capped to 3000; hp 500 would give 2100.
		Assert.Equal(System.Math.Min(hero.maxHp, hp + hero.maxHp / 5 + 1000), hero.currentHp);
		// Two potions were given and one is spent; the HUD count label shows the remaining 1.
		Assert.Equal(1, mRole.GetItemNum(4001));
		Assert.Equal("1", UI(Hud, "content/RB/content/skillitem/item0/Btn/Label").GetComponent<UILabel>().text);
		// The cooldown counts down as on a device whose culture writes decimals with a comma.
		CultureInfo culture = CultureInfo.CurrentCulture;
		// Cloning InvariantCulture gives a writable copy whose decimal separator can be changed.
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		CultureInfo.CurrentCulture = comma;
		try {
			Run(0.5f);
		} finally {
			// Restoring in finally keeps a failure inside Run from leaving later tests under the
			// comma culture.
			CultureInfo.CurrentCulture = culture;
		}
		// The pattern demands a dot and one decimal, so "4.5" passes and "4,5" fails. The
		// countdown text must not follow the current culture.
		Assert.Matches(@"^\d+\.\d$", UI(Hud, "content/RB/content/skillitem/item0/Btn/LabelCD").GetComponent<UILabel>().text);
	}

	[Fact]
	public void LabelFightLoadsAllItsAssetsAndARoundClearedBringsTheNextRound()
	{
		// The label fight is entered without Enter: its information is set here, and its map comes
		// from MissionLabelConfigClass.
		FightManager.GetInstance().SetLabelFightInfotmation(1);
		SwitchLevel.LoadLevel(ConfigManager.Instance.MissionLabelConfigClass.GetData(1).map);
		// At most 300 runs of 0.01 s, about three seconds, are allowed for ResLoaded to turn true.
		for (int i = 0; i < 300 && !FightManager.GetInstance().ResLoaded(); i++) {
			Run(0.01f);
		}
		Assert.True(FightManager.GetInstance().ResLoaded());
		// Progress must be exactly 1 once loading is reported done.
		Assert.Equal(1f, IResManager.Instance.GetProgress());
		Run(5f);
		Assert.Equal(1, EnemyWaveManager.GetInstance().GetCurrentWave());
		Transform attack = UI(Hud, "content/RB/content/skillitem/skill0/Btn/Btn0");
		// This loop stops on an empty enemy list rather than on fight over, because clearing a
		// round must not end this fight.
		for (float t = 0f; t < 60f && FightManager.GetInstance().GetEnemyModels().Count > 0; t += 0.2f) {
			Click(attack);
			Run(0.2f);
		}
		Assert.Empty(FightManager.GetInstance().GetEnemyModels());
		// The wave counter still reads 1 right after the clear. The second round, with two enemies
		// and its round label, is expected 2.5 s later.
		Assert.Equal(1, EnemyWaveManager.GetInstance().GetCurrentWave());
		Run(2.5f);
		Assert.Equal(2, EnemyWaveManager.GetInstance().GetCurrentWave());
		Assert.Equal(2, FightManager.GetInstance().GetEnemyModels().Count);
		Assert.Equal("第2轮", UI(Hud, "content/CC/round/label").GetComponent<UILabel>().text);
		Assert.False(IHelp.GetFightOver());
	}

	[Fact]
	public void SectionTrialFieldsItsTrialHeroAndSettlesAfterItsOffer()
	{
		Enter(2, 5);
		// The trial offer pauses the game on entry, and accepting it resumes play.
		Assert.True(IHelp.GetGamePause());
		Click(UI("force/ui/tryuse/tryuseui", "content/CC/btnok"));
		IFightModel hero = FightManager.GetInstance().GetMainRole();
		Assert.Equal(3000009, hero.heroId);
		// The trial hero fights without being added to the role's heroes.
		Assert.Null(mRole.GetNpc(3000009));
		Assert.False(IHelp.GetGamePause());
		Transform attack = UI(Hud, "content/RB/content/skillitem/skill0/Btn/Btn0");
		// The loop stops when the win action starts, before settlement, so the story and offer
		// that follow can be checked.
		for (float t = 0f; t < 90f && !IHelp.GetPlayWinAction(); t += 0.2f) {
			Click(attack);
			Run(0.2f);
		}
		Run(1.2f);
		ReadTheStory();
		// The gift offer is open while no settlement screen is, and the fight data records the win
		// after it is closed.
		Assert.NotNull(UIManager.GetUI("force/ui/giftshopping/giftshopping"));
		Assert.Null(UIManager.GetUI(Settle));
		Click(UI("force/ui/giftshopping/giftshopping", "content/CC/btnclose"));
		Assert.Equal(1, SettleFightController.getInstance().GetFightData().isWin);
	}

	// A level-30 hero enters the section and attacks until a story shows.
	void AttackUntilAStory(int chapter, int section)
	{
		// UpdateNpcInfo stores the level change on the role before the fight reads the hero.
		mHero.level = 30;
		ServiceManager.UpdateNpcInfo(mHero);
		Enter(chapter, section);
		Transform attack = UI(Hud, "content/RB/content/skillitem/skill0/Btn/Btn0");
		// The loop ends when a story screen appears, not when the fight ends, with a 90 s cap.
		for (float t = 0f; t < 90f && UIManager.GetUI(Story) == null; t += 0.2f) {
			Click(attack);
			Run(0.2f);
		}
	}

	static void ReadTheStory()
	{
		// Each press must close or advance the story without a frame, since Click(Transform) runs
		// none. The loop repeats while the story screen is open.
		while (UIManager.GetUI(Story) != null) {
			Click(UI(Story, "content/CB/btnnext"));
		}
	}

	[Fact]
	public void BossWaveComesAfterItsStoryKeepsItsBarFullOnAMissAndItsDeathWinsTheSection()
	{
		AttackUntilAStory(1, 6);
		// The story arrives during wave 2 and pauses the game. Reading it brings wave 3 with boss
		// 7101 and its HP bar shown.
		Assert.Equal(2, EnemyWaveManager.GetInstance().GetCurrentWave());
		Assert.True(IHelp.GetGamePause());
		ReadTheStory();
		Assert.Equal(3, EnemyWaveManager.GetInstance().GetCurrentWave());
		IFightModel boss = FightManager.GetInstance().GetMainBoss();
		Assert.Equal(7101, boss.heroId);
		Assert.True(UI(Hud, "content/RT/boss").gameObject.activeSelf);
		// A strike that misses the full-HP boss, as RoleController.Attack deals it.
		boss.SetDamageAction(boss.GetPosition(), 0, false, false, null);
		Run(1.5f);
		// After a zero-damage hit and 1.5 s of frames, the bar keeps the width of 410 the test
		// expects at full HP.
		Assert.Equal(410, UI(Hud, "content/RT/boss/power/hp/power").GetComponent<UISprite>().width);
		AttackUntilOver(90f);
		Run(3f);
		Assert.True(boss.IsDie());
		Assert.True(FightManager.GetInstance().GetBossDie());
		Assert.Equal(1, SettleFightController.getInstance().GetFightData().isWin);
	}

	[Fact]
	public void ASectionItemTrialLendsTheItemsAttackForTheFight()
	{
		Enter(1, 4);
		// The item trial screen is already open right after entering 1-4, before any click.
		Transform trial = UIManager.GetUI("force/ui/tryuse/tryuseui").transform;
		Assert.Equal("焚天刃", trial.FindChild("content/CC/LabelName").GetComponent<UILabel>().text);
		IFightModel hero = FightManager.GetInstance().GetMainRole();
		// The attack is read before accepting, and the trial adds 140, so 200 would become 340.
		// mRole holds no item 2016 afterwards.
		int attack = hero.attack;
		Click(trial.FindChild("content/CC/btnok"));
		Assert.Equal(attack + 140, hero.attack);
		Assert.False(IHelp.GetGamePause());
		Assert.Null(mRole.GetItem(2016));
	}

	[Fact]
	public void ASectionsTrialCompanionButtonOpensTheVipPageWhosePaidTierBringsTheCompanion()
	{
		Enter(1, 3);
		// The trial companion button shows on section 1-3's HUD. Clicking it opens the VIP screen
		// and pauses the game.
		Transform button = UI(Hud, "content/LT/content/player/trybaby");
		Assert.True(button.gameObject.activeSelf);
		Click(button);
		Run(0.1f);
		Assert.True(IHelp.GetGamePause());
		Transform pages = UI("force/ui/vipui/vipui", "content/CC/content/scrollview/uigrid");
		// Compared to one decimal place, -3600 is the grid offset the test expects for the page
		// the button opens.
		Assert.Equal(-3600f, pages.localPosition.x, 1);
		// The level load dropped this set-up's CSharpRoot, whose frames carry the billing answer: it is given here.
		IAPPropID.Init();
		CSharpRoot.Instance.PayCallBack(IAPPropID.GetId("VIP_4"));
		// Fifteen seconds of frames after the VIP_4 answer let the VIP screen close, play resume
		// and companion 3100004 join, while the button hides.
		Run(15f);
		Assert.Null(UIManager.GetUI("force/ui/vipui/vipui"));
		Assert.False(IHelp.GetGamePause());
		Assert.Equal(3100004, FightManager.GetInstance().GetBaby().heroId);
		Assert.False(button.gameObject.activeSelf);
	}

	[Fact]
	public void ABossWithAnIntroStoryTellsItAsItComesIn()
	{
		AttackUntilAStory(2, 6);
		ReadTheStory();
		// The boss's intro story appears 2.1 s after the first story is read. The hero model is
		// hidden until that story is read too.
		Run(2.1f);
		Assert.Equal("狼王：擅闯幽狼谷的人，一个也别想活着离开！", UI(Story, "content/CB/Label").GetComponent<UILabel>().text);
		Assert.Equal(7102, FightManager.GetInstance().GetMainBoss().heroId);
		Assert.False(FightManager.GetInstance().GetMainRole().GetModel().activeSelf);
		ReadTheStory();
		Assert.True(FightManager.GetInstance().GetMainRole().GetModel().activeSelf);
		Assert.False(IHelp.GetGamePause());
	}
}
