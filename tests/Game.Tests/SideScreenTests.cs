/*
 * Opens the main city's side screens (sign-in, VIP, settings, notice, code exchange and tasks) and
 * checks what their buttons change on the role, in the settings and in the hints. Root boots the
 * game only when no CSharpRoot instance exists, so each test calls it first. Panels are then found
 * by name under "UI Root". Several tests close the databases with CDataBaseManager.CloseAll or
 * restart with Engine.Reset, and then read again to show that a change was stored rather than only
 * cached.
 */
using System;
using UnityEngine;
using Xunit;

// The main city's side screens, opened through their controllers as the main-city buttons do.
public class SideScreenTests : GameTest
{
	/// <summary>
	/// Boots and runs one frame only when no CSharpRoot instance exists, then looks up "UI Root" by
	/// name, which is where the panels sit.
	/// </summary>
	protected static Transform Root()
	{
		if (CSharpRoot.Instance == null) {
			Boot();
			Engine.Frame();
		}
		return GameObject.Find("UI Root").transform;
	}

	/// <summary>
	/// Gives null when the panel is not open, and tests use that to check that a screen has closed.
	/// </summary>
	protected static Transform Panel(string name)
	{
		return Root().FindChild(name);
	}

	[Fact]
	public void SigninGrantsTodaysRewardOnceADay()
	{
		Root();
		RoleObject role = ServiceManager.ServiceScene.GetMainRole();
		int coin = role.GetCoin();
		SigninController.getInstance().InitUI();
		Transform ui = Panel("signinuinew");
		Click(ui, "content/CC/content/btn/btn");
		// The collider is turned off as soon as the button is clicked, so a second click cannot
		// claim the reward again.
		Assert.False(ui.FindChild("content/CC/content/btn/btn").GetComponent<BoxCollider>().enabled);
		// The coin is checked only after this wait.
		Wait(0.6f);
		Assert.Equal(coin + 5000, role.GetCoin());
		Assert.Equal(1, role.GetContinueSign());
		// The date is stored without zero padding: month 3, day 9 ends in "-3-9".
		Assert.Equal(DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day, role.GetLastSign());
		Assert.Contains("获得金币×*5000", Hints());
		// While the panel is open, this event leaves day 1's first slot dimmed to alpha 0.5;
		// dispatching it again after the close adds no coin.
		IClientEventManager.ClientDispatcher.DispatchEvent("Event_RepariSignin", null);
		Assert.Equal(0.5f, ui.FindChild("content/CC/content/ItemList/1/content/0/on").GetComponent<UIWidget>().alpha);
		Click(ui, "content/CC/content/bg/bg/close");
		IClientEventManager.ClientDispatcher.DispatchEvent("Event_RepariSignin", null);
		Assert.Equal(coin + 5000, role.GetCoin());

		// Closing the databases makes the reopened screen read the stored state: the button is
		// still off, the count is "1" and the coin is unchanged.
		CDataBaseManager.CloseAll();
		SigninController.getInstance().InitUI();
		ui = Panel("signinuinew");
		Assert.False(ui.FindChild("content/CC/content/btn/btn").GetComponent<BoxCollider>().enabled);
		Assert.Equal("1", ui.FindChild("content/CC/content/bg/bg/Sprite5/num").GetComponent<UILabel>().text);
		Assert.Equal(0.5f, ui.FindChild("content/CC/content/ItemList/1/content/0/on").GetComponent<UIWidget>().alpha);
		Assert.Equal(coin + 5000, ServiceManager.ServiceScene.GetMainRole().GetCoin());
	}

	[Fact]
	public void ADayAfterASignInTheNextDaysRewardIsGiven()
	{
		Root();
		RoleObject role = ServiceManager.ServiceScene.GetMainRole();
		// This fakes a sign-in made yesterday: day 1 is marked, the streak is set to 1, and
		// lastsign is rewritten to yesterday's date directly in the table.
		role.MarkSign("1-0");
		role.SetContinueSign(1);
		DateTime y = DateTime.Now.AddDays(-1);
		role.DB.Execute("UPDATE role SET v = @p0 WHERE k = 'lastsign'", y.Year + "-" + y.Month + "-" + y.Day);
		// Closing the databases and fetching the role again makes it reload the rewritten date.
		CDataBaseManager.CloseAll();
		role = ServiceManager.ServiceScene.GetMainRole();
		SigninController.getInstance().InitUI();
		Click(Panel("signinuinew"), "content/CC/content/btn/btn");
		Assert.Equal(2, role.GetContinueSign());
		// A streak of 2 gives 5 of the item that the sign configuration lists for "2-0".
		Assert.Equal(5, role.GetItemNum(ConfigManager.Instance.SignConfigClass.GetSignData("2-0").item));
	}

	// The item detail a reward slot opens: name, amount and icon; closed again.
	static string Detail()
	{
		// Name, amount and icon path are joined into one string, so two details can be compared
		// with a single assertion.
		Transform detail = Panel("itemdetailui").FindChild("content/CC");
		string shown = detail.FindChild("name").GetComponent<UILabel>().text + detail.FindChild("num").GetComponent<UILabel>().text
			+ detail.FindChild("icon").GetComponent<AsynTexture>().mPath;
		Click(detail, "btnclose");
		return shown;
	}

	[Fact]
	public void ASignInCardsVipSlotShowsTheRewardTheVipPageShowsForThatDayAndTier()
	{
		Root();
		SigninController.getInstance().InitUI();
		Transform cards = Panel("signinuinew").FindChild("content/CC/content/ItemList");
		VipController.getInstance().InitUI();
		Transform pages = Panel("vipui").FindChild("content/CC/content/scrollview/uigrid");
		// 7 days × 4 tiers gives 28 comparisons; the card path is day then tier, while the VIP
		// page path is tier then day.
		for (int day = 1; day <= 7; day++) {
			for (int tier = 1; tier <= 4; tier++) {
				Click(cards, day + "/content/" + tier + "/on/diceng");
				string card = Detail();
				Click(pages, tier + "/info/d/" + day + "/icon");
				Assert.Equal(card, Detail());
			}
		}
	}

	[Fact]
	public void AHeroRevealClosedByItsHintLeavesTheNextRevealItsFullTime()
	{
		// Boots directly instead of through Root, then waits 8 seconds before opening the VIP
		// screen.
		Boot();
		Wait(8);
		VipController.getInstance().InitUI();
		// The queued answer is the id found for "VIP_2", so the tier-2 buy succeeds and the reveal
		// panel appears.
		DXIGame.SetNextPayAnswer(IAPPropID.GetId("VIP_2"));
		Click("vipui/content/CC/content/scrollview/uigrid/2/tcom/btn/btn");
		Wait(2);
		Click("vipui/content/CC/content/getcomposepanel/hint");
		// Two seconds after the hint click the reveal is still open, and two seconds after that it
		// is gone.
		Wait(2);
		Assert.NotNull(Find("vipui/content/CC/content/getcomposepanel"));
		Wait(2);
		Assert.Null(Find("vipui/content/CC/content/getcomposepanel"));
	}

	[Fact]
	public void ASettingIsKeptAfterARestart()
	{
		Root();
		AdjustmentsController.getInstance().InitUi();
		Transform ui = Panel("adjustmentsui");
		Assert.True(ui.FindChild("content/CC/game_music/on").gameObject.activeSelf);
		Click(ui, "content/CC/game_music");
		// Music is off (0) right after the click.
		Assert.Equal(0, IHelp.GetMusic());
		Click(ui, "content/CC/btnabout");
		Assert.NotNull(Panel("guanyuui"));
		Click(ui, "content/CC/btnclose");

		// Restarts the engine on the same data path; SetSettings reloads what was stored, so music
		// stays at 0 and sound is still 1.
		Engine.Reset(mDataPath);
		Root();
		IHelp.SetSettings();
		Assert.Equal(0, IHelp.GetMusic());
		Assert.Equal(1, IHelp.GetSound());
		AdjustmentsController.getInstance().InitUi();
		ui = Panel("adjustmentsui");
		Assert.True(ui.FindChild("content/CC/game_music/off").gameObject.activeSelf);
		Assert.True(ui.FindChild("content/CC/game_sound/on").gameObject.activeSelf);
	}

	[Fact]
	public void TheNoticesOkOpensTheGiftShopOnTheSuit()
	{
		Root();
		NoticeController.getInstance().InitUI();
		Transform ui = Panel("noticeui");
		Assert.Equal(GameConfig.GetNoticeContent(), ui.FindChild("content/CC/GameObject/LabelContent").GetComponent<UILabel>().text);
		// Ok closes the notice, clears isfirstToMain and opens the gift shop on tab 1025.
		Click(ui, "content/CC/btnok");
		Assert.Null(Panel("noticeui"));
		Assert.False(MainCityController.isfirstToMain);
		Assert.Equal(1025, GiftShoppingController.getInstance().GetGiftShopTab());
		Assert.NotNull(Panel("giftshopping"));
	}

	[Fact]
	public void AnEmptyCodeIsAskedForAndARefusedCodeIsSaid()
	{
		Root();
		int gold = ServiceManager.ServiceScene.GetMainRole().GetGold();
		ExchangeController.getInstance().InitUI();
		Transform ui = Panel("exchangeui");
		// An empty code only shows the prompt hint; a padded code that is refused shows its hint
		// after a frame and leaves the panel open.
		ui.FindChild("content/CC/content/Name").GetComponent<UILabel>().text = string.Empty;
		Click(ui, "content/CC/content/btnok");
		Assert.Contains("请输入兑换码", Hints());
		ui.FindChild("content/CC/content/Name").GetComponent<UILabel>().text = " ABC123 ";
		Click(ui, "content/CC/content/btnok");
		Engine.Frame();
		Assert.Contains("兑换码无效或已使用", Hints());
		Assert.NotNull(Panel("exchangeui"));

		// Calling the callback directly with this string adds 50 gold.
		CSharpRoot.Instance.ExchangeCallBack("1,1,50");
		Assert.Equal(gold + 50, ServiceManager.ServiceScene.GetMainRole().GetGold());
	}

	[Fact]
	public void ATaskIsCountedThenClaimedOnce()
	{
		Root();
		RoleObject role = ServiceManager.ServiceScene.GetMainRole();
		int coin = role.GetCoin();
		TasksController.getInstance().InitUi();
		Transform task = Panel("tasksui").FindChild("content/CC/list/grid/0");
		Assert.Equal("0/3", task.FindChild("num").GetComponent<UILabel>().text);
		Assert.False(task.FindChild("btnget").gameObject.activeSelf);
		Click(Panel("tasksui"), "content/CC/btnclose");

		// Four reports are made, but the task then shows 3/3 rather than 4/3.
		for (int i = 0; i < 4; i++) {
			ServiceManager.CheckMissionTask(0, 1, i + 1);
		}
		TasksController.getInstance().InitUi();
		task = Panel("tasksui").FindChild("content/CC/list/grid/0");
		Assert.Equal("3/3", task.FindChild("num").GetComponent<UILabel>().text);
		// Claiming adds 3000 coin and swaps btnget for the got mark.
		Click(task, "btnget");
		Assert.Equal(coin + 3000, role.GetCoin());
		Assert.False(task.FindChild("btnget").gameObject.activeSelf);
		Assert.True(task.FindChild("got").gameObject.activeSelf);
		Assert.Contains("获得金币×3000", Hints());
	}
}
