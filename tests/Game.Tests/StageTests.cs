/*
 * Drives the campaign screens with simulated time: the chapter map, mission details and the fight
 * that follows, settlement and upgrade after a fight, pause and resume, refusing a relive, and
 * story dialogue. The constructor advances 0.1 s before every test. Run and Wait move time forward
 * between a click and the check that depends on it. Role changes go through mRole, and the
 * settlement test reads the role again after a restart to show that the level was stored.
 */
using SDK.Lib;
using UnityEngine;
using Xunit;

public class StageTests : FightTest
{
	public StageTests()
	{
		Run(0.1f);
	}

	/// <summary>
	/// Reads activeSelf, so a widget still counts as shown even when its parent is hidden.
	/// </summary>
	static bool Shown(Transform t)
	{
		return t.gameObject.activeSelf;
	}

	[Fact]
	public void MapShowsTheSectionsOpenToTheRecordWithTheirStars()
	{
		// Section 1 has 3 stars and section 2 has 1, so section 3 is open while section 4 stays
		// locked and has no click handler.
		mRole.UpdateMission(0, 1, 1, 3);
		mRole.UpdateMission(0, 1, 2, 1);
		CarbonController.getInstance().InitUI();
		Run(0.2f);
		string map = "force/ui/gamelevelui/gamelevelsui";
		Assert.Equal("青云山", UI(map, "content/CT/LabelName").GetComponent<UILabel>().text);
		Assert.True(Shown(UI(map, "content/CC/chapters0/1/section1/star3")));
		Assert.True(Shown(UI(map, "content/CC/chapters0/1/section2/star1")));
		Assert.False(Shown(UI(map, "content/CC/chapters0/1/section2/star2")));
		Assert.False(Shown(UI(map, "content/CC/chapters0/1/section3/lock")));
		Assert.True(Shown(UI(map, "content/CC/chapters0/1/section4/lock")));
		Assert.False(Shown(UI(map, "content/CC/btnright")));
		Assert.Null(UIEventListener.Get(UI(map, "content/CC/chapters0/1/section4").gameObject).onClick);

		Click(UI(map, "content/CT/btnelite"));
		Assert.Equal("精英·青云山", UI(map, "content/CT/LabelName").GetComponent<UILabel>().text);
		// On the elite chapters only section 1 is open, because the record above is for the normal
		// chapters.
		Assert.False(Shown(UI(map, "content/CC/chapters1/1/section1/lock")));
		Assert.True(Shown(UI(map, "content/CC/chapters1/1/section2/lock")));
	}

	[Fact]
	public void SectionDetailsLeadIntoItsFight()
	{
		CarbonController.getInstance().InitUI();
		Run(0.1f);
		Click(UI("force/ui/gamelevelui/gamelevelsui", "content/CC/chapters0/1/section1"));
		string details = "force/ui/gamelevelui/missiondetailsui";
		Assert.Equal("1-1", UI(details, "content/CC/LabelName").GetComponent<UILabel>().text);
		Assert.Equal("120", UI(details, "content/CC/LabelCoin").GetComponent<UILabel>().text);

		// Fighting closes both panels and sets fight type 1, and the Fight03 scene is loaded
		// within 5 s.
		Click(UI(details, "content/CC/btnfight"));
		Assert.Null(UIManager.GetUI(details));
		Assert.Null(UIManager.GetUI("force/ui/gamelevelui/gamelevelsui"));
		Assert.Equal(1, FightManager.GetInstance().GetFightType());
		Run(5f);
		Assert.Equal("Fight03", Application.loadedLevelName);
	}

	[Fact]
	public void SettleAfterAWinShowsStarsAndGoldAndItsUpgradeSpendsCoinAndGold()
	{
		NpcObject hero = mRole.GetFormationNpc()[0];
		// A level-21 hero upgrades for 10500 coin and 55 gold: 20000 - 10500 = 9500 and 100 - 55 =
		// 45, and the level becomes 22.
		hero.level = 21;
		ServiceManager.UpdateNpcInfo(hero);
		mRole.AddCoin(20000);
		mRole.AddGold(100);
		SettleFightData data = new SettleFightData();
		data.isWin = 1;
		data.Star = 2;
		data.Gold = 240;
		// 75 seconds is shown as 01:15.
		data.UserTime = 75;
		SettleFightController.getInstance().SetFgihtData(data);
		SettleFightController.getInstance().InitUI();
		string settle = "force/ui/settlementui/settlementui";
		Assert.True(Shown(UI(settle, "content/CC/win")));
		Assert.False(Shown(UI(settle, "content/CC/lose")));
		Assert.Equal("240", UI(settle, "content/CC/win/LabelCoin").GetComponent<UILabel>().text);
		Assert.Contains("01:15", UI(settle, "content/CC/win/LabelTime").GetComponent<UILabel>().text);
		Assert.True(Shown(UI(settle, "content/CC/win/effect/star2")));
		Assert.False(Shown(UI(settle, "content/CC/win/effect/star3")));
		Assert.Equal("10500", UI(settle, "content/CC/update1/labelcoin").GetComponent<UILabel>().text);
		Assert.Equal("55", UI(settle, "content/CC/update1/labelgold").GetComponent<UILabel>().text);

		Click(UI(settle, "content/CC/update1/btnupdate"));
		Assert.Equal(9500, mRole.GetCoin());
		Assert.Equal(45, mRole.GetGold());
		Assert.Equal("22", UI(settle, "content/CC/update1/level1").GetComponent<UILabel>().text);
		// After the restart and the database close, the role is fetched again and the hero's level
		// of 22 has been stored.
		Engine.Reset(mDataPath);
		CDataBaseManager.CloseAll();
		Assert.Equal(22, ServiceManager.ServiceScene.GetMainRole().GetFormationNpc()[0].level);
	}

	[Fact]
	public void UpgradeWithTooLittleCoinChargesNothing()
	{
		// 50 gold is below the 55 needed, so nothing is charged, the level stays 21 and the
		// shortage panel opens.
		mRole.GetFormationNpc()[0].level = 21;
		mRole.AddGold(50);
		SettleFightData data = new SettleFightData();
		data.isWin = 1;
		SettleFightController.getInstance().SetFgihtData(data);
		SettleFightController.getInstance().InitUI();
		Click(UI("force/ui/settlementui/settlementui", "content/CC/update1/btnupdate"));
		Assert.Equal(50, mRole.GetGold());
		Assert.Equal(21, mRole.GetFormationNpc()[0].level);
		Assert.NotNull(UIManager.GetUI("force/ui/diamondshopui/notdiamondshopui"));
	}

	[Fact]
	public void PauseStopsTheClockAndContinueResumesIt()
	{
		// The carbon is entered directly, and 6 s of run time brings up the fight HUD with its
		// clock.
		CarbonMissionController.getInstance().SetClickCarbonInfo(1, 1, 0);
		CarbonMissionController.getInstance().GetInCarbon();
		Run(6f);
		string hud = "force/ui/fightherosui/fightui";
		UILabel clock = UI(hud, "content/CT/TimeLabel").GetComponent<UILabel>();
		string paused = clock.text;
		Click(UI(hud, "content/RT/stop"));
		Run(2f);
		// The clock text stays the same for 2 s while paused, and it moves within 2 s after
		// continue.
		Assert.Equal(paused, clock.text);
		Click(UI("force/ui/fightherosui/pauseui", "content/CC/btncontinue"));
		Assert.Null(UIManager.GetUI("force/ui/fightherosui/pauseui"));
		Run(2f);
		Assert.NotEqual(paused, clock.text);
	}

	[Fact]
	public void RefusedReliveEndsTheFightAsLost()
	{
		// The CSharpRoot object is made active before the relive screen is used.
		CSharpRoot.Instance.gameObject.SetActive(true);
		FightManager.GetInstance().SetCarbon(0, 1, 2);
		FightReliveController.getInstance().InitUI();
		string relive = "force/ui/fightherosui/reliveui";
		// Clicking ok on the relive screen closes it, ends the fight and shows a lost settlement
		// with isWin 0.
		Click(UI(relive, "content/CC/btnok"));
		Wait(0.1f);
		Assert.Null(UIManager.GetUI(relive));
		Assert.True(IHelp.GetFightOver());
		Assert.Equal(0, SettleFightController.getInstance().GetFightData().isWin);
		Assert.True(Shown(UI("force/ui/settlementui/settlementui", "content/CC/lose")));
		Assert.False(Shown(UI("force/ui/settlementui/settlementui", "content/CC/win")));
	}

	[Fact]
	public void StoryShowsItsLinesThenCallsBack()
	{
		bool ended = false;
		// The callback fires only when next is clicked on the last line, and the story panel
		// closes at the same time.
		StoryController.getInstance().SetStoryId(4001, () => ended = true);
		StoryController.getInstance().InitUI();
		string story = "force/ui/storyui/storyui";
		UILabel line = UI(story, "content/CB/Label").GetComponent<UILabel>();
		Assert.Equal("前方的气息越来越强，首领就在这里。", line.text);
		Click(UI(story, "content/CB/btnnext"));
		Assert.Equal("大家小心，准备迎战！", line.text);
		Assert.False(ended);
		Click(UI(story, "content/CB/btnnext"));
		Assert.True(ended);
		Assert.Null(UIManager.GetUI(story));
	}
}
