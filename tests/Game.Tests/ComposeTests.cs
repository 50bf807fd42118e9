/*
 * Tests hero and equipment composes, lottery draws and piece composes in a booted game where hero
 * 3000015 leads from formation slot 1. Each test opens a screen through its controller and runs
 * one frame. It then clicks and reads objects by path under the screen's root, checking both the
 * role's stored heroes, items and money and what the screen shows.
 */
using Force;
using UnityEngine;
using Xunit;

public class ComposeTests : GameTest
{
	const string Compose = "force/ui/composeui/composeui";
	const string Lottery = "force/ui/lotteryui/lotteryui";
	RoleObject mRole;
	NpcObject mMain;

	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts from this boot and lead
	/// hero.
	/// </summary>
	public ComposeTests()
	{
		Boot();
		mRole = ServiceManager.ServiceScene.GetMainRole();
		mMain = ServiceManager.AddNPC(3000015);
		mRole.SetHeroFormationOn(mMain, 1);
	}

	/// <summary>
	/// Reads activeSelf, so an object hidden only by a hidden parent still counts as active.
	/// </summary>
	static bool Active(Transform root, string path)
	{
		return root.FindChild(path).gameObject.activeSelf;
	}

	static Transform OpenCompose()
	{
		ComposeController.getInstance().InitUI();
		Engine.Frame();
		return View(Compose);
	}

	[Fact]
	public void AHeroComposeUsesUpItsMaterialsAndLeadsWithTheNewHero()
	{
		NpcObject material = ServiceManager.AddNPC(3000004);
		ServiceManager.AddNPC(3000005);
		// The material hero wears item 2001. Once that hero is used up, the item must come free,
		// which is checked at the end.
		mRole.SetHeroWeapon(material, mRole.AddItem(2001, 1));
		Transform ui = OpenCompose();
		Assert.True(Active(ui, "content/CT/compose/scrollview/heroparent/0/red"));
		Assert.Equal("赤焰", Text(ui, "content/CC/heropanel/stuffcards/itemcard0/name"));

		Click(ui, "content/CC/heropanel/btn");
		Assert.Null(mRole.GetNpc(3000004));
		Assert.Null(mRole.GetNpc(3000005));
		// The new hero 3000006 takes the formation place, and the old lead leaves it.
		Assert.Equal(1, mRole.GetNpc(3000006).isFormation);
		Assert.Equal(0, mMain.isFormation);
		Wait(3);
		Assert.Equal("焚天", Text(ui, "content/CC/getcomposepanel/label/name"));
		// A hero compose shows exactly one model under EnemyTrans, while the equipment compose
		// below shows none.
		Assert.Single(GameObject.Find("EnemyTrans").GetComponentsInChildren<EnemyRound>());

		Click(ui, "content/CC/getcomposepanel/hint");
		Assert.False(Active(ui, "content/CC/getcomposepanel"));
		Assert.True(Active(ui, "content/CC/heropanel/stuffcards/graycard0"));
		Assert.False(Active(ui, "content/CT/compose/scrollview/heroparent/0/red"));
		CDataBaseManager.CloseAll();
		Assert.Equal(0, ServiceManager.ServiceScene.GetMainRole().GetItem(2001).equipheroid);
	}

	[Fact]
	public void AnEquipmentComposeEquipsTheNewItemOnTheLeadWithoutAHeroModel()
	{
		mRole.AddItem(2011, 1);
		mRole.AddItem(2012, 1);
		Transform ui = OpenCompose();
		Click(ui, "content/CB/bottom/btns/btn02");
		Click(ui, "content/CC/equitpanel/btn");
		Wait(3);
		Assert.Equal(0, mRole.GetItemNum(2011) + mRole.GetItemNum(2012));
		Assert.Equal(mMain.id, mRole.GetItem(2013).equipheroid);
		Assert.True(Active(ui, "content/CC/getcomposepanel/hint"));
		Assert.Empty(GameObject.Find("EnemyTrans").GetComponentsInChildren<EnemyRound>());
	}

	[Fact]
	public void AComposeMissingAMaterialIsRefusedAndTheMaterialLeadsToTheLottery()
	{
		NpcObject stuff = ServiceManager.AddNPC(3000005);
		Transform ui = OpenCompose();
		Assert.True(Active(ui, "content/CC/heropanel/stuffcards/graycard0"));
		Assert.Equal("赤焰", Text(ui, "content/CC/heropanel/stuffcards/graycard0/name"));

		Click(ui, "content/CC/heropanel/btn");
		// The refusal only shows a hint: material 3000005 stays the same object, and no 3000006
		// appears.
		Assert.Contains("材料不足，无法合成", Hints());
		Assert.Same(stuff, mRole.GetNpc(3000005));
		Assert.Null(mRole.GetNpc(3000006));

		// Tapping the greyed missing material swaps the compose screen for the lottery.
		Click(ui, "content/CC/heropanel/stuffcards/graycard0");
		Assert.Null(View(Compose));
		Assert.NotNull(View(Lottery));
	}

	[Fact]
	public void AMaterialHeroInTheFormationIsNotUsedUp()
	{
		NpcObject placed = ServiceManager.AddNPC(3000004);
		mRole.SetHeroFormationOn(placed, 2);
		ServiceManager.AddNPC(3000005);
		Transform ui = OpenCompose();
		Click(ui, "content/CC/heropanel/btn");
		// A hero placed in formation slot 2 blocks the compose, so all three heroes remain and its
		// card shows the state marker.
		Assert.Contains("赤焰正在上阵中，无法作为材料", Hints());
		Assert.Equal(3, mRole.GetNpcs().Count);
		Assert.True(Active(ui, "content/CC/heropanel/stuffcards/itemcard0/state"));
	}

	[Fact]
	public void ASingleCoinDrawIsPaidGrantedAndShownAsOneCard()
	{
		mRole.AddCoin(1500);
		LotteryController.getInstance().InitUI();
		Engine.Frame();
		Transform ui = View(Lottery);
		Assert.True(Active(ui, "content/CC/normal/btnone/red"));
		Assert.False(Active(ui, "content/CC/normal/btnten/red"));

		Click(ui, "content/CC/normal/btnone");
		// A single coin draw costs 1000, so 1500 - 1000 leaves 500, and the drawn hero joins the
		// lead as the second of two.
		Assert.Equal(500, mRole.GetCoin());
		Assert.Equal(1, mRole.GetLotteryCount());
		Assert.Equal(2, mRole.GetNpcs().Count);
		NpcObject drawn = mRole.GetNpcs()[1];
		Assert.Equal(ConfigManager.Instance.HeroConfigClass.GetHeroData(drawn.npcId).name + "×1", Text(ui, "content/CC/cards/card0/name"));
		Assert.False(Active(ui, "content/CC/cards/card1"));
		Assert.False(Active(ui, "content/CC/normal/btnone/red"));

		Click(ui, "content/CC/cards/btnok");
		Click(ui, "content/CC/btnclose");
		Assert.Null(View(Lottery));
	}

	[Fact]
	public void TheGuidesFirstDrawIsFreeAndGivesTheGuidesHero()
	{
		mRole.SetGuideStep(8);
		LotteryController.getInstance().InitUI();
		Engine.Frame();
		Transform ui = View(Lottery);
		// In guide step 8 the one-draw price reads 0. After the free draw it goes back to 1000.
		Assert.Equal("0", Text(ui, "content/CC/normal/btnone/price"));
		Click(ui, "content/CC/normal/btnone");
		Assert.NotNull(mRole.GetNpc(3000007));
		Assert.Equal("1000", Text(ui, "content/CC/normal/btnone/price"));
	}

	[Fact]
	public void ATenGoldDrawNeedsItsPriceThenGrantsTenCards()
	{
		// 269 gold is one short: the press opens the not-enough-diamond shop and draws nothing.
		// With 270, the ten-draw spends all of it.
		mRole.AddGold(269);
		LotteryController.getInstance().InitUI();
		Engine.Frame();
		Transform ui = View(Lottery);
		Click(ui, "content/CC/super/btnten");
		Assert.NotNull(View("force/ui/diamondshopui/notdiamondshopui"));
		Assert.Equal(0, mRole.GetLotteryCount());

		mRole.AddGold(1);
		Click(ui, "content/CC/super/btnten");
		Assert.Equal(0, mRole.GetGold());
		Assert.Equal(10, mRole.GetLotteryCount());
		// Eleven heroes means the lead plus ten drawn, and card9 is the tenth card shown.
		Assert.Equal(11, mRole.GetNpcs().Count);
		Assert.True(Active(ui, "content/CC/cards/card9"));
	}

	[Fact]
	public void APieceComposeFromTheBackpackUsesThePiecesAndGivesTheHero()
	{
		mRole.AddItem(6001, 10);
		mRole.AddItem(6002, 3);
		BackpackController.getInstance().InitUi();
		Engine.Frame();
		Transform ui = View("force/ui/backpackui/backpackui");
		Click(ui, "content/CC/tabs/tab3");
		// Ten of ten 6001 pieces show the compose button, while three 6002 pieces do not.
		Assert.Equal("10/10", Text(ui, "content/CC/list/grid/6001/num"));
		Assert.False(Active(ui, "content/CC/list/grid/6002/btncompose"));

		Click(ui, "content/CC/list/grid/6001/btncompose");
		Assert.Equal(0, mRole.GetItemNum(6001));
		Assert.NotNull(mRole.GetNpc(3000006));
		Assert.NotNull(View("force/ui/detailui/herodetailui"));
		// After the compose, only the 6002 entry remains in the list.
		Assert.Equal(1, ui.FindChild("content/CC/list/grid").childCount);
	}
}
