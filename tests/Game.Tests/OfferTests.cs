/*
 * Covers the offers reached from the main city and shops: locked-gate hints, the gift popup, VIP
 * tiers and paging, the online award, the integral shop and the suit pack. Tests set role state
 * and GameConfig switches first, then boot or enter the main city and press buttons by path.
 * Billing success is queued with DXIGame.SetNextPayAnswer before a buy press; the unpaid presses
 * in these tests grant nothing. Results are read back from the role's coins, gold, items and
 * astrict-shop list.
 */
using UnityEngine;
using Xunit;

public class OfferTests : GameTest
{
	const string MAIN = "force/ui/maincity/uimaincity";
	const string GIFT = "force/ui/giftpopup/giftpopup";
	const string VIP = "force/ui/vipui/vipui";
	const string ONLINE = "force/ui/chargeui/onlineawardui";
	const string SHOP = "force/ui/integralshopping/integralshopping";
	const string SUIT = "force/ui/suitgiftbagui/suitgiftbagui";

	RoleObject Role {
		// Read through ServiceScene on every use rather than kept in a field.
		get { return ServiceManager.ServiceScene.GetMainRole(); }
	}

	// Records every normal section up to chapter-section as cleared.
	void ClearUpTo(int chapter, int section)
	{
		for (int c = 1; c <= chapter; c++) {
			// Earlier chapters get sections 1 to 6, and the last chapter gets 1 to section.
			// Example: ClearUpTo(2, 2) records 1-1 to 1-6, then 2-1 and 2-2, which is eight calls,
			// each with 3.
			for (int s = 1; s <= (c < chapter ? 6 : section); s++) {
				Role.UpdateMission(0, c, s, 3);
			}
		}
	}

	[Fact]
	public void EachLockedGateHintsTheSectionWhoseClearOpensIt()
	{
		NpcObject hero = ServiceManager.AddNPC(3000015);
		Role.SetHeroFormationOn(hero, 1);
		// The hero is given weapon 2011 before the main city is entered, so the formation screen's
		// weapon gems button can be pressed.
		Role.SetHeroWeapon(hero, Role.AddItem(2011, 1));
		for (int i = 0; i < 3; i++) {
			Role.SetAstrictshop("1010");
		}
		EnterMainCity(11);
		string compose = "uimaincity/content/RB/content/items03_1/pic", label = "uimaincity/content/RB/content/items05/pic";
		string gems = "teamfomationui/content/LC/leftcontent/heroitem/weapon/diamonds/bg";
		Click("uimaincity/content/RB/content/items02_1/pic");
		Click(compose);
		Click(label);
		Click(gems);
		// Each locked press adds a hint line ending in "|", and the three expected lines must
		// appear in this order.
		Assert.Contains("通关1-3后开启合成|通关2-3后开启试炼|通关2-2后开启|", Hints());

		// Each ClearUpTo reaches the section named in the matching hint, after which that gate
		// opens its screen.
		ClearUpTo(1, 3);
		Click(compose);
		Assert.NotNull(UIManager.GetUI("force/ui/composeui/composeui"));
		ClearUpTo(2, 2);
		Click(gems);
		Assert.NotNull(UIManager.GetUI(SHOP));
		ClearUpTo(2, 3);
		Click(label);
		Assert.NotNull(UIManager.GetUI("force/ui/gamelevelui/gamelabelui"));
	}

	[Fact]
	public void TheMainCityOffersItsGiftUntilItIsBought()
	{
		Role.SetGuideStep(10);
		Role.SetName("tester");
		Boot();
		Wait(8);
		GameConfig.SetWindowPlace("0");
		GameConfig.SetWindowPack("6");
		// The popup settings are set and loaded before login, so entering the main city shows the
		// gift.
		GameConfig.InitPopupGiftDic();
		Click("loginui/content/CC/content/btnstart");
		Wait(6);
		Assert.Equal("大降价礼包", Label("giftpopup/content/CC/content/current/giftname"));
		Click("giftpopup/content/CC/content/current/buybtn");
		// Without a queued answer, the buy closes the popup and records no 1025.
		Engine.Frame();
		Assert.Null(UIManager.GetUI(GIFT));
		Assert.DoesNotContain("1025", Role.GetAstrictshops());

		UIManager.CloseUI(MAIN);
		MainCityController.getInstance().InitUI();
		// With the answer queued, the second buy records 1025 and grants hero 3000007.
		DXIGame.SetNextPayAnswer(IAPPropID.GetId("Suit_Charge"));
		Click("giftpopup/content/CC/content/current/buybtn");
		Engine.Frame();
		Assert.Contains("1025", Role.GetAstrictshops());
		Assert.Contains(Role.GetNpcs(), n => n.npcId == 3000007);

		UIManager.CloseUI(MAIN);
		MainCityController.getInstance().InitUI();
		Assert.NotNull(UIManager.GetUI(MAIN));
		// Once 1025 is bought, a fresh main city opens without the gift popup.
		Assert.Null(UIManager.GetUI(GIFT));
	}

	[Fact]
	public void AVipTierIsGrantedOnlyWhenPaidAndOnlyOnceAfterAReopen()
	{
		Boot();
		Wait(8);
		Role.MarkSign("1-0");
		VipController.getInstance().InitUI();
		string page = "vipui/content/CC/content/scrollview/uigrid/";
		Click(page + "1/tcom/btn/btn");
		Engine.Frame();
		// The unpaid press leaves the VIP level at 0 and records no astrict shop.
		Assert.Equal(0, Role.GetVip());
		Assert.Empty(Role.GetAstrictshops());

		DXIGame.SetNextPayAnswer(IAPPropID.GetId("VIP_1"));
		Click(page + "1/tcom/btn/btn");
		Engine.Frame();
		Assert.Equal(1, Role.GetVip());
		Assert.NotNull(Find("vipui/content/CC/content/getcomposepanel"));
		Wait(4);
		Assert.Null(Find("vipui/content/CC/content/getcomposepanel"));
		// The paid tier 1 shows a reward panel that is gone after 4 s, and gives 20 gold and no
		// coins.
		Assert.Equal(20, Role.GetGold());
		Assert.Equal(0, Role.GetCoin());

		UIManager.CloseUI(VIP);
		Engine.Frame();
		VipController.getInstance().InitUI();
		DXIGame.SetNextPayAnswer(IAPPropID.GetId("VIP_2"));
		Click(page + "2/tcom/btn/btn");
		Engine.Frame();
		Assert.Equal(2, Role.GetVip());
		// After a reopen, tier 2 is paid, and the list holds exactly 3001 and 3002, in that order.
		Assert.Equal(new[] { "3001", "3002" }, Role.GetAstrictshops().ToArray());
	}

	[Fact]
	public void TheVipScreenOpenedAtAStoredPageCanPageBackAndOpensAtTheStartNextTime()
	{
		VipController.getInstance().SetVipPos(3);
		VipController.getInstance().InitUI();
		// Opened at stored page 3, the right button is absent; one left press brings it back.
		Assert.Null(Find("vipui/content/CC/content/btn/Rbtn"));
		Click("vipui/content/CC/content/btn/Lbtn");
		Wait(1.5f);
		Assert.Equal(-2400f, Find("vipui/content/CC/content/scrollview/uigrid").transform.localPosition.x, 1);
		Assert.NotNull(Find("vipui/content/CC/content/btn/Rbtn"));

		UIManager.CloseUI("force/ui/vipui/vipui");
		VipController.getInstance().InitUI();
		// A reopen starts from 0 again, so the stored page is applied only to the first opening.
		Wait(0.2f);
		Assert.Equal(0f, Find("vipui/content/CC/content/scrollview/uigrid").transform.localPosition.x, 1);
	}

	[Fact]
	public void TheOnlineAwardIsClaimedAtZeroAndRestarts()
	{
		EnterMainCity(2);
		// ResetTime starts the countdown, so a press before it ends opens nothing.
		OnlineAwardController.getInstance().ResetTime();
		Click("uimaincity/content/RC/content/items04/pic");
		Assert.Null(UIManager.GetUI(ONLINE));
		// 301 s carries the countdown past 300 s, to 00:00.
		Wait(301);
		Assert.Equal("00:00", Label("uimaincity/content/RC/content/items04/Label"));
		Click("uimaincity/content/RC/content/items04/pic");
		Assert.Equal("2000", Label("onlineawardui/content/CC/Label 1"));
		Click("onlineawardui/content/CC/btnok");
		Assert.Null(UIManager.GetUI(ONLINE));
		Assert.Equal(2000, Role.GetCoin());
		Assert.Equal(300, OnlineAwardController.getInstance().GetTime());
		Wait(2);
		// The timer restarts at 300 s, and 2 s later 298 s shows as 04:58.
		Assert.Equal("04:58", Label("uimaincity/content/RC/content/items04/Label"));
	}

	[Fact]
	public void AnUnknownPopupWindowCodeOffersTheGiftAllDay()
	{
		GameConfig.SetWindowTime("8");
		EnterMainCity(11);
		Click("uimaincity/content/RC/content/items04/pic");
		Assert.Equal("宝石礼包", Label("giftpopup/content/CC/content/current/giftname"));
	}

	[Fact]
	public void AnIntegralItemIsBoughtWithLabelPoints()
	{
		Role.AddLabPoint(100);
		Role.SetLabRank(5, 125);
		Force.IntegralShopController.getInstance().InitUI();
		Assert.Equal("100", Label("integralshopping/content/CC/point"));
		Click("integralshopping/content/CC/list/grid/1/btnbuy");
		Click("buyui/content/CC/add");
		// One press of add makes the price label read 40, so buying takes 100 − 40 = 60 points.
		Assert.Equal("40", Label("buyui/content/CC/price"));
		Click("buyui/content/CC/btnok");
		Assert.Null(UIManager.GetUI("force/ui/msgboxui/buyui"));
		Assert.Equal(60, Role.GetLabPoint());
		Assert.Equal("60", Label("integralshopping/content/CC/point"));
		Assert.Equal(10, Role.GetItemNum(4001));

		Click("integralshopping/content/CC/btnrank");
		Assert.Equal("5", Label("integralrank/content/CC/passnum"));
		// The rank time of 125 s shows as 00:02:05.
		Assert.Equal("00:02:05", Label("integralrank/content/CC/time"));
	}

	[Fact]
	public void ShortOfPointsAGiftLeftBuyableIsOfferedAndItsCloseLeadsToTheLabelMode()
	{
		Role.SetGuideStep(11);
		for (int i = 0; i < 3; i++) {
			Role.SetAstrictshop("1010");
		}
		Boot();
		Wait(8);
		Force.IntegralShopController.getInstance().InitUI();
		Click("integralshopping/content/CC/list/grid/5/btnbuy");
		// With no label points, pressing buy opens no buy box; the gift popup is offered instead.
		Assert.Null(UIManager.GetUI("force/ui/msgboxui/buyui"));
		Assert.Equal("300钻石", Label("giftpopup/content/CC/content/current/giftname"));
		Click("giftpopup/content/CC/content/current/closebtn");
		// Closing that gift closes the shop and opens the label mode screen, with the points still
		// 0.
		Assert.Null(UIManager.GetUI(SHOP));
		Assert.NotNull(UIManager.GetUI("force/ui/gamelevelui/gamelabelui"));
		Assert.Equal(0, Role.GetLabPoint());
	}

	[Fact]
	public void TheSuitPackInXjfModeSellsTheSecondSuitAndGoesBackToTheFirst()
	{
		Boot();
		Wait(8);
		// IsXJFchange is set before InitUI so that the pack opens in that mode.
		SuitgiftbagController.getInstance().IsXJFchange = true;
		SuitgiftbagController.getInstance().InitUI();
		Assert.Equal("讽火套装", Label("suitgiftbagui/content/CC/name"));
		Assert.Equal("仅需20元", Label("suitgiftbagui/content/CC/price"));
		DXIGame.SetNextPayAnswer(IAPPropID.GetId("Suit_Charge1"));
		Click("suitgiftbagui/content/CC/btnbuy");
		Engine.Frame();
		Assert.Null(UIManager.GetUI(SUIT));
		Assert.Equal(new[] { "1029" }, Role.GetAstrictshops().ToArray());
		// The Suit_Charge1 payment records 1029 and gives one item 2016. The reopened pack then
		// shows a different suit name.
		Assert.Equal(1, Role.GetItemNum(2016));
		SuitgiftbagController.getInstance().InitUI();
		Assert.Equal("大降价礼包", Label("suitgiftbagui/content/CC/name"));
	}
}
