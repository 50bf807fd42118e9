/*
 * Each test boots a fresh game, then buys heroes, consumables, diamond packs and gifts through the
 * shop screens, and also sets a gem and unloads a weapon. It clicks the buttons it finds by path
 * and checks the role's coin, gold, items and heroes, plus which widgets are left active. The
 * constructor runs before every test, so each test starts from its own boot and its own role. The
 * two helpers turn a panel path into its transform, and OpenShop also builds the shop on a chosen
 * tab.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>
	/// Every purchase below is read from and written to this role, so balances start from whatever
	/// Boot gives it.
	/// </summary>
	readonly RoleObject mRole;

	public ShopTests()
	{
		Boot();
		// Fetched after Boot so it is the role of the game that was just started.
		mRole = ServiceManager.ServiceScene.GetMainRole();
	}

	/// <summary>
	/// Calls .transform on what GetUI returns, so use it only for panels that should be open;
	/// checks that a panel has closed call UIManager.GetUI directly.
	/// </summary>
	static Transform UI(string path)
	{
		return UIManager.GetUI(path).transform;
	}

	/// <summary>
	/// The tab is set before InitUI so the grid is built for that tab; the first card (child "0")
	/// is returned, and other cards are reached through its parent, as card "1" is further down.
	/// </summary>
	static Transform OpenShop(int tab)
	{
		ShopController.getInstance().Setflay(tab);
		ShopController.getInstance().InitUI();
		return UI("force/ui/shopping/shopping").FindChild("content/CC/list/grid/0");
	}

	[Fact]
	public void AHeroBoughtWithCoinJoinsThePlayersHeroesAndItsCardGreys()
	{
		// 60000 covers the 50000 price shown on the card, which leaves 60000 - 50000 = 10000 after
		// the purchase.
		mRole.AddCoin(60000);
		Transform card = OpenShop(1);
		Assert.Equal("赤焰", card.FindChild("content/kuangbg/name").GetComponent<UILabel>().text);
		Assert.Equal("50000", card.FindChild("content/btn/goldnum").GetComponent<UILabel>().text);
		Click(card.FindChild("content/btn"));
		// The purchase goes through only after the message box's continue button is clicked.
		Click(UI("force/ui/msgboxui/msgboxui").FindChild("content/CC/btncontinue"));
		Assert.Equal(10000, mRole.GetCoin());
		Assert.Contains(mRole.GetNpcs(), n => n.npcId == 3000004);
		// A bought hero's card swaps its buy button for the greyed btnoff.
		Assert.False(card.FindChild("content/btn").gameObject.activeSelf);
		Assert.True(card.FindChild("content/btnoff").gameObject.activeSelf);
	}

	[Fact]
	public void TheFormationsWaysToTheShopOpenTheHeroAndTheEquipmentPages()
	{
		// The formation screen reads this slot and this restriction value when it is built, so
		// both are set before InitUI.
		mRole.SetHeroFormationOn(ServiceManager.AddNPC(3000015), 1);
		mRole.SetAstrictshop("1025");
		TeamFormationController.getInstance().InitUI();
		// One frame passes before the hero card is looked up under the formation panel.
		Engine.Frame();
		Transform card = UI("force/ui/teamfrmation/teamfomationui").FindChild("content/LC/leftcontent/heroitem");
		Click(card.FindChild("btn"));
		Click(UI("force/ui/msgboxui/msgboxui").FindChild("content/CC/btncontinue"));
		Transform shop = UI("force/ui/shopping/shopping").FindChild("content/CC/list/grid");
		Assert.Equal("赤焰", shop.FindChild("0/content/kuangbg/name").GetComponent<UILabel>().text);
		UIManager.CloseUI("force/ui/shopping/shopping");
		Click(card.FindChild("weapon"));
		shop = UI("force/ui/shopping/shopping").FindChild("content/CC/list/grid");
		Assert.Equal("青锋剑", shop.FindChild("0/content/kuangbg/name").GetComponent<UILabel>().text);
	}

	[Fact]
	public void AConsumableIsBoughtByTheCountChosenInTheBuyDialog()
	{
		// The dialog starts at 1 and two add clicks make it 3; the price of 30 means 10 each, so
		// 100 - 30 leaves 70 gold.
		mRole.AddGold(100);
		Click(OpenShop(5).FindChild("content/btn"));
		Transform dialog = UI("force/ui/msgboxui/buyui");
		Click(dialog.FindChild("content/CC/add"));
		Click(dialog.FindChild("content/CC/add"));
		Assert.Equal("3", dialog.FindChild("content/CC/num").GetComponent<UILabel>().text);
		Assert.Equal("30", dialog.FindChild("content/CC/price").GetComponent<UILabel>().text);
		Click(dialog.FindChild("content/CC/btnok"));
		Assert.Equal(70, mRole.GetGold());
		Assert.Equal(3, mRole.GetItemNum(4001));
		// A successful buy closes the count dialog.
		Assert.Null(UIManager.GetUI("force/ui/msgboxui/buyui"));
	}

	[Fact]
	public void ACountBeyondTheGoldHeldGrantsNothingAndAsksToBuyDiamonds()
	{
		// 20 gold is less than the 30 that 3 items cost, so gold stays at 20, no item is granted
		// and the shortage question is shown.
		mRole.AddGold(20);
		Click(OpenShop(5).FindChild("content/btn"));
		Transform dialog = UI("force/ui/msgboxui/buyui");
		Click(dialog.FindChild("content/CC/add"));
		Click(dialog.FindChild("content/CC/add"));
		Click(dialog.FindChild("content/CC/btnok"));
		Assert.Equal(20, mRole.GetGold());
		Assert.Equal(0, mRole.GetItemNum(4001));
		Assert.Equal("钻石不足，是否前往商城购买？", MsgBoxController.getInstance().GetContent());
	}

	[Fact]
	public void NotEnoughGoldOpensTheShortageOfferWhosePaymentIsRefused()
	{
		// No gold has been added in this test, so buying the second card opens the shortage offer
		// and grants no hero.
		Transform card = OpenShop(1).parent.FindChild("1");
		Click(card.FindChild("content/btn"));
		Assert.Empty(mRole.GetNpcs().FindAll(n => n.npcId == 3000007));
		// With no pay answer set, the offer's pay button adds no gold after a frame and its panel
		// stays open.
		Click(UI("force/ui/diamondshopui/notdiamondshopui").FindChild("content/CC/content/btn"));
		Engine.Frame();
		Assert.Equal(0, mRole.GetGold());
		Assert.NotNull(UIManager.GetUI("force/ui/diamondshopui/notdiamondshopui"));
	}

	[Fact]
	public void ADiamondPackGrantsItsDiamondsOnlyWhenPaid()
	{
		// The first click has no pay answer queued and grants nothing; the answer set before the
		// second click lets the same button grant 70 gold.
		DiamondShopController.getInstance().InitUi();
		Transform btn = UI("force/ui/diamondshopui/diamondshopui").FindChild("content/CC/list/grid/0/on/btn");
		Click(btn);
		Engine.Frame();
		Assert.Equal(0, mRole.GetGold());
		DXIGame.SetNextPayAnswer("4");
		Click(btn);
		Engine.Frame();
		Assert.Equal(70, mRole.GetGold());
	}

	[Fact]
	public void AGiftCanBeBoughtUntilItsLimit()
	{
		// Three paid clicks use up the limit: the count sprite shows h2 and then h1, and after the
		// third click the button's collider is off and the count is hidden.
		GiftShoppingController.getInstance().SetGiftShopTab(1010);
		GiftShoppingController.getInstance().InitUI();
		Transform gifts = UI("force/ui/giftshopping/giftshopping").FindChild("content/CC/gifts");
		Transform gift = gifts.FindChild("1010/type1");
		Assert.True(gift.gameObject.activeInHierarchy);
		// Only the group for the chosen tab is active.
		Assert.False(gifts.FindChild("1024").gameObject.activeSelf);
		for (int left = 2; left >= 0; left--) {
			DXIGame.SetNextPayAnswer("10");
			Click(gift.FindChild("btn"));
			Engine.Frame();
			if (left > 0) {
				Assert.Equal("h" + left, gift.FindChild("astrict/num").GetComponent<UISprite>().spriteName);
			}
		}
		Assert.False(gift.FindChild("btn").GetComponent<BoxCollider>().enabled);
		Assert.False(gift.FindChild("astrict").gameObject.activeSelf);
		// Three purchases give totals of 6 items and 300 gold, which is 2 and 100 per purchase if
		// each one grants the same.
		Assert.Equal(6, mRole.GetItemNum(5101));
		Assert.Equal(300, mRole.GetGold());
		Assert.False(mRole.CheckDiamon());
	}

	[Fact]
	public void TheLuckyGiftsCardShowsEachOfItsThreeRewards()
	{
		GiftShoppingController.getInstance().SetGiftShopTab(1024);
		GiftShoppingController.getInstance().InitUI();
		Transform card = UI("force/ui/giftshopping/giftshopping").FindChild("content/CC/gifts/1024/type1");
		for (int i = 0; i < 3; i++) {
			// All three reward slots, 0 to 2, must have a texture path.
			Assert.NotNull(card.FindChild(i + "/headpic").GetComponent<AsynTexture>().mPath);
		}
	}

	[Fact]
	public void AnotherGiftsPurchaseLeavesTheRemainingCountAsItWas()
	{
		// Both gifts are marked before the screen opens; h2 is what one purchase of 1010 shows in
		// the limit test, so marking 1024 leaves 1010's count unchanged.
		mRole.SetAstrictshop("1010");
		mRole.SetAstrictshop("1024");
		GiftShoppingController.getInstance().SetGiftShopTab(1024);
		GiftShoppingController.getInstance().InitUI();
		Transform shop = UI("force/ui/giftshopping/giftshopping");
		// Clicking the 1010 tab activates its gift group and hides the group of the tab the shop
		// opened on.
		Click(shop.FindChild("content/CC/tabs/1010"));
		Assert.True(shop.FindChild("content/CC/gifts/1010").gameObject.activeSelf);
		Assert.False(shop.FindChild("content/CC/gifts/1024").gameObject.activeSelf);
		Assert.Equal("h2", shop.FindChild("content/CC/gifts/1010/type1/astrict/num").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void AGemSetIntoAWeaponLeavesTheFreeListAndRefreshesTheHerosWeapon()
	{
		ItemObject sword = mRole.AddItem(2011, 1);
		mRole.AddItem(5101, 2);
		object raised = null;
		// The listener is registered before the click so the event argument can be captured; the
		// test expects 1.
		IClientEventManager.ClientDispatcher.AddEventListener("Event_SetHeroEquip", o => raised = o);
		EquipmentInfoController.getInstance().SetEquipment(sword, 2);
		EquipmentInfoController.getInstance().InitUI();
		Transform info = UI("force/ui/growupui/equipgrowupui").FindChild("content/CC");
		// Clicking the free gem sets it into the sword, so the gem's equipitemid becomes the
		// sword's id, 2011.
		Click(info.FindChild("free/5101"));
		Assert.Equal(2011, mRole.GetItem(5101).equipitemid);
		Assert.Equal(1, raised);
		Assert.True(info.FindChild("gems/0/icon").gameObject.activeSelf);
		// Clicking the filled socket takes the gem out again, which sets equipitemid back to 0.
		Click(info.FindChild("gems/0"));
		Assert.Equal(0, mRole.GetItem(5101).equipitemid);
	}

	[Fact]
	public void UnloadingAnOwnedWeaponFreesItAndTellsTheFormation()
	{
		ItemObject sword = mRole.AddItem(2011, 1);
		// The sword is marked as held by hero 7, and the test expects the unload to clear that
		// link.
		sword.equipheroid = 7;
		object raised = null;
		IClientEventManager.ClientDispatcher.AddEventListener("Event_SetHeroEquipUnLoad", o => raised = o);
		// The type is set before the data and InitUi, so the detail panel is built in the mode
		// that shows btnunload.
		EquitmentDetailController.getInstance().SetType(1);
		EquitmentDetailController.getInstance().SetData(sword);
		EquitmentDetailController.getInstance().InitUi();
		Click(UI("force/ui/detailui/equipmentdetailui").FindChild("content/CC/btnunload"));
		Assert.Equal(1, raised);
		Assert.Null(mRole.GetWeaponByEquitHeroId(7));
		Assert.Null(UIManager.GetUI("force/ui/detailui/equipmentdetailui"));
	}
}
