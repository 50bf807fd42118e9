/*
 * Exercises the team formation screen with main hero 3000015 in slot 1 and spare hero 3000004
 * outside the formation. It covers placement, level-ups, star-ups through billing answers,
 * equipment lists, hero details and partners. Tests open the screen with OpenFormation and press
 * buttons with the frameless Click declared here. They add Wait or Engine.Frame where the screen
 * needs time. Paid paths queue DXIGame.SetNextPayAnswer before the buy press; the unpaid star-up
 * test shows that a press without it leaves the hero unchanged.
 */
using Force;
using UnityEngine;
using Xunit;

public class HeroTests : GameTest
{
	const string Formation = "force/ui/teamfrmation/teamfomationui";
	RoleObject mRole;
	NpcObject mMain;
	NpcObject mSecond;

	public HeroTests()
	{
		// Boot runs without the wait the other suites use, so tests open screens directly rather
		// than going through login.
		Boot();
		mRole = ServiceManager.ServiceScene.GetMainRole();
		mMain = ServiceManager.AddNPC(3000015);
		mRole.SetHeroFormationOn(mMain, 1);
		mSecond = ServiceManager.AddNPC(3000004);
		TeamFormationController.getInstance().SetType(2);
	}

	// A touch without the frame that GameTest's Click(root, path) runs after it.
	static new void Click(Transform root, string path)
	{
		GameObject go = root.FindChild(path).gameObject;
		UIEventListener.Get(go).onClick(go);
	}

	Transform OpenFormation()
	{
		// One frame after InitUI lets the screen be built before View looks it up; View returns
		// null if it is not open.
		TeamFormationController.getInstance().InitUI();
		Engine.Frame();
		return View(Formation);
	}

	[Fact]
	public void AHeroIsPlacedInAnEmptySlotAndTakenOutAgainButTheMainHeroStays()
	{
		Transform ui = OpenFormation();
		Click(ui, "content/LC/leftcontent/heroitem/btn2");
		// Pressing btn2 on the main hero leaves it in slot 1.
		Assert.Equal(1, mMain.isFormation);

		Click(ui, "content/LC/leftcontent/heros/2/add");
		// This Click runs no frame, so these waits give the hero list time to fill and the pick
		// time to apply.
		Wait(1);
		Click(ui, "content/CC/content/scroll/scrollview/herolist/0");
		Wait(1);
		Assert.Equal(2, mSecond.isFormation);
		Assert.True(ui.FindChild("content/LC/leftcontent/heros/2/icon").gameObject.activeSelf);
		Assert.False(ui.FindChild("content/LC/leftcontent/heros/2/add").gameObject.activeSelf);
		Assert.Equal("赤焰", Text(ui, "content/LC/leftcontent/heroitem/name"));

		Click(ui, "content/LC/leftcontent/heroitem/btn2");
		// Taking the second hero out sets its isFormation to 0 and shows the add button again. One
		// hero is left in the formation.
		Assert.Equal(0, mSecond.isFormation);
		Assert.True(ui.FindChild("content/LC/leftcontent/heros/2/add").gameObject.activeSelf);
		Assert.Equal("青云", Text(ui, "content/LC/leftcontent/heroitem/name"));
		Assert.Single(mRole.GetFormationNpc());
	}

	[Fact]
	public void ALevelUpTakesTheCoinAndGoldOfTheLevelAndOpensTheLevelGift()
	{
		mMain.level = 19;
		mRole.AddCoin(10000);
		mRole.AddGold(100);
		Transform ui = OpenFormation();
		// The gold cost of the level-up is shown before pressing.
		Assert.Equal("45", Text(ui, "content/RC/rightcibtetb/heroInfo/cost/demo/num"));

		Click(ui, "content/RC/rightcibtetb/heroInfo/btn");
		Assert.Equal(20, mMain.level);
		// Worked numbers: coins go from 10000 to 500, so 9500 is spent, and gold goes from 100 to
		// 55, the 45 shown before. The money label then reads 10000.
		Assert.Equal(500, mRole.GetCoin());
		Assert.Equal(55, mRole.GetGold());
		Assert.Equal("10000", Text(ui, "content/RC/rightcibtetb/heroInfo/cost/money/num"));
		Assert.True(ui.FindChild("content/RC/rightcibtetb/heroInfo/effect").gameObject.activeSelf);
		Transform reward = View("force/ui/growupui/upgradereward");
		Assert.True(reward.FindChild("content/CC/content2").gameObject.activeSelf);
	}

	[Fact]
	public void ALevelUpWithoutEnoughCoinChangesNothingAndOffersCoin()
	{
		mRole.AddCoin(100);
		Transform ui = OpenFormation();
		Click(ui, "content/RC/rightcibtetb/heroInfo/btn");
		// With 100 coins against the 500 shown as the cost, the level stays 1 and the coins stay
		// at 100. The not-diamond shop opens instead.
		Assert.Equal(1, mMain.level);
		Assert.Equal(100, mRole.GetCoin());
		Assert.NotNull(View("force/ui/diamondshopui/notdiamondshopui"));
		Assert.Equal("500", Text(ui, "content/RC/rightcibtetb/heroInfo/cost/money/num"));
	}

	[Fact]
	public void AStarUpRefusedByBillingKeepsTheHeroAsItWas()
	{
		Transform ui = OpenFormation();
		Click(ui, "content/RC/rightcibtetb/heroInfo/btn3");
		Transform star = View("force/ui/growupui/upstar");
		Assert.Equal("仅需10元", Text(star, "content/CC/content/bbg/Sprite/num"));
		// The icon path carries 3000017, the npcId the hero takes when the star-up is paid in the
		// next test.
		Assert.Equal("force/icons/hero/3000017", star.FindChild("content/CC/content/R/icon").GetComponent<AsynTexture>().mPath);

		Click(star, "content/CC/content/btn");
		// No pay answer is queued, so after the billing wait the hero keeps 3000015 and the popup
		// stays open.
		Wait(0.2f);
		Assert.Equal(3000015, mMain.npcId);
		Assert.NotNull(View("force/ui/growupui/upstar"));
		Assert.Equal("青云", Text(ui, "content/LC/leftcontent/heroitem/name"));
	}

	[Fact]
	public void APaidStarUpEvolvesTheHeroAndClosesThePopup()
	{
		Transform ui = OpenFormation();
		Click(ui, "content/RC/rightcibtetb/heroInfo/btn3");
		// The answer is queued before the press so that the billing call it makes succeeds.
		DXIGame.SetNextPayAnswer(IAPPropID.GetId("Upstar_Evo"));
		Click(View("force/ui/growupui/upstar"), "content/CC/content/btn");
		Wait(0.2f);
		Assert.Equal(3000017, mMain.npcId);
		Assert.Null(View("force/ui/growupui/upstar"));
		Assert.Equal("青云·觉醒", Text(ui, "content/LC/leftcontent/heroitem/name"));
		// Both labels refresh to the evolved hero: its new name and a level label of 1/40.
		Assert.Equal("等级：1/40", Text(ui, "content/RC/rightcibtetb/heroInfo/level/num"));
	}

	[Fact]
	public void APaidEquipmentStarUpRunsTheUpgradeAndClosesThePopup()
	{
		bool upgraded = false;
		// The callback passed last is what the paid press must run, and the popup must close too.
		UpStarController.getInstance().SetUpStar(2, null, mRole.AddItem(2011, 1), () => upgraded = true);
		UpStarController.getInstance().InitUI();
		Engine.Frame();
		DXIGame.SetNextPayAnswer(IAPPropID.GetId("Equip_Evo4"));
		Click(View("force/ui/growupui/upstar"), "content/CC/content/btn");
		Wait(0.2f);
		Assert.True(upgraded);
		Assert.Null(View("force/ui/growupui/upstar"));
	}

	[Fact]
	public void TheWeaponAndAccessoryListsEachMarkTheirOwnLastCard()
	{
		mRole.AddItem(2011, 1);
		mRole.AddItem(2012, 1);
		mRole.AddItem(2031, 1);
		mRole.AddItem(2032, 1);
		Transform ui = OpenFormation();
		Click(ui, "content/LC/leftcontent/heroitem/weapon");
		Click(ui, "content/LC/leftcontent/heroitem/equitment");
		Transform lists = ui.FindChild("content/CC/content/scroll/scrollview");
		// The weapon and equipment lists, each given two items, put their btm marker at x 320. The
		// partner list, never opened here, keeps 0.
		Assert.Equal(320f, lists.FindChild("weaponlist/btm").localPosition.x);
		Assert.Equal(320f, lists.FindChild("equipmentlist/btm").localPosition.x);
		Assert.Equal(0f, lists.FindChild("parnterlist/btm").localPosition.x);
	}

	[Fact]
	public void AHerosDetailFromTheFormationCountsTheWeaponPutOn()
	{
		mRole.AddItem(2011, 1);
		Transform ui = OpenFormation();
		Click(ui, "content/LC/leftcontent/heroitem/weapon");
		Wait(1);
		Click(ui, "content/CC/content/scroll/scrollview/weaponlist/0");
		Assert.Equal(mMain.id, mRole.GetItem(2011).equipheroid);
		// After equipping, equipheroid points to the main hero and the weapon slot's level label
		// shows 1.
		Assert.Equal("1", Text(ui, "content/LC/leftcontent/heroitem/weapon/level/num"));

		Click(ui, "content/LC/leftcontent/heroitem");
		Transform detail = View("force/ui/detailui/herodetailui");
		Assert.Equal("青云", Text(detail, "content/CC/name"));
		Assert.Equal("等级：1/30", Text(detail, "content/CC/level"));
		// 180 is the attack the test expects in the detail with weapon 2011 on.
		Assert.Equal("180", Text(detail, "content/CC/attack/num"));
		Assert.False(detail.FindChild("content/CC/new").gameObject.activeSelf);
	}

	[Fact]
	public void APartnerChosenFromThePartnerSlotIsKeptAfterARestart()
	{
		mRole.AddOcc(4000007);
		Transform ui = OpenFormation();
		Click(ui, "content/LC/leftcontent/heros/5");
		Wait(1);
		Click(ui, "content/CC/content/scroll/scrollview/parnterlist/0");
		Assert.Equal("force/icons/occ/4000007", ui.FindChild("content/LC/leftcontent/heros/5/icon").GetComponent<AsynTexture>().mPath);
		// The partner's read-back comes after the local database is closed, so it checks what was
		// stored for 4000007.
		DBVersionManager.CloseLocalDB();
		Assert.Equal(4000007, ServiceManager.ServiceScene.GetMainRole().GetOcc());
	}
}
