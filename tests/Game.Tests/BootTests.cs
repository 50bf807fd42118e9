/*
 * Drives the whole game from boot with Boot, Wait, Click, Label and Find, and checks screens by
 * their object paths. The tests cover a new player's route from login through naming and the guide
 * into the main city, and back to it after a restart. They also cover the guide's first fights,
 * main-city labels, swipes and the exit screen, and how server and local configuration land in
 * GameConfig.
 */
using System.Xml;
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	const string LOGIN = "force/ui/loginui/loginui";
	const string MAIN = "force/ui/maincity/uimaincity";

	[Fact]
	public void ANewPlayerReachesTheMainCityAndComesBackToItAfterARestart()
	{
		// The coins are granted before the boot, so the main city must show them as 12,345 both
		// now and after the restart.
		ServiceManager.AddCoin(12345);
		Boot();
		Wait(8);
		Click("loginui/content/CC/content/btnstart");
		// This first press leaves the naming screen open, as the next assert checks. Only after
		// the random button fills the Name label does the second press close the login screen.
		Click("randomnameui/content/CC/content/btn");
		Assert.NotNull(UIManager.GetUI("force/ui/randomnameui/randomnameui"));
		Click("randomnameui/content/CC/content/randombtn/bg");
		string name = Label("randomnameui/content/CC/content/Name");
		Click("randomnameui/content/CC/content/btn");
		Assert.Null(UIManager.GetUI(LOGIN));
		Assert.Equal("跳过", Label("userguideui/content/CC/content/btnskip/Label"));
		Click("userguideui/content/CC/content/btnskip");
		Wait(6);
		Assert.Equal(name, Label("uimaincity/content/LT/content/hero/heroname/label"));
		Assert.Equal("12,345", Label("uimaincity/content/CT/content/golditems/txt"));
		Assert.Equal("Lv.1", Label("uimaincity/content/CC/content/Level1"));
		Assert.Equal(TextItemManager.getInstance().GetText("guide_2_0"), Label("userguideui/content/CC/content/Label"));
		string power = Label("uimaincity/content/LT/content/hero/herofighting/label");

		UIManager.CloseAllUI();
		// Resetting the engine and closing every database before a second Boot makes a restart.
		// This time no naming screen may appear.
		Engine.Reset(mDataPath);
		CDataBaseManager.CloseAll();
		Boot();
		Wait(8);
		Click("loginui/content/CC/content/btnstart");
		Wait(6);
		Assert.Null(UIManager.GetUI("force/ui/randomnameui/randomnameui"));
		Assert.Equal(name, Label("uimaincity/content/LT/content/hero/heroname/label"));
		Assert.Equal("12,345", Label("uimaincity/content/CT/content/golditems/txt"));
		Assert.Equal(power, Label("uimaincity/content/LT/content/hero/herofighting/label"));
		// The second boot must leave the player with exactly one hero.
		Assert.Single(ServiceManager.ServiceScene.GetMainRole().GetNpcs());
	}

	[Fact]
	public void ANewPlayerWinsTheGuidesFirstFightByAttackingAndTheGuideOffersTheSecond()
	{
		Boot();
		Wait(8);
		Click("loginui/content/CC/content/btnstart");
		Click("randomnameui/content/CC/content/randombtn/bg");
		Click("randomnameui/content/CC/content/btn");
		Click("userguideui/content/CC/content/btnok");
		Assert.True(Find("progressbarui/content/CC/Panel/Progress Bar").GetComponent<UISlider>().value < 0.5f);
		Wait(6);
		Assert.Equal("Fight03", Application.loadedLevelName);
		Assert.Equal(3000015, FightManager.GetInstance().GetMainRole().heroId);
		Assert.Equal(2, FightManager.GetInstance().GetEnemyModels().Count);
		// Presses the first skill every 0.2 seconds until the win action plays, giving up after 90
		// seconds' worth of waits, about 450 presses.
		for (float t = 0f; t < 90f && !IHelp.GetPlayWinAction(); t += 0.2f) {
			Click("fightui/content/RB/content/skillitem/skill0/Btn/Btn0");
			Wait(0.2f);
		}
		Wait(5);
		// After the win, the guide takes over instead of the settlement screen.
		Assert.Equal(2, EnemyWaveManager.GetInstance().GetCurrentWave());
		Assert.Null(UIManager.GetUI("force/ui/settlementui/settlementui"));
		Assert.Equal(1, UserGuideController.getInstance().GetStep());
		Assert.Equal(TextItemManager.getInstance().GetText("guide_1_0"), Label("userguideui/content/CC/content/Label"));
		Click("userguideui/content/CC/content/btnok");
		Wait(6);
		Assert.Equal("Fight01", Application.loadedLevelName);
		Assert.Equal(2, FightManager.GetInstance().GetEnemyModels().Count);
	}

	[Fact]
	public void MainCityLabelsFollowAChangeOfMoney()
	{
		EnterMainCity(2);
		ServiceManager.AddCoin(1500);
		ServiceManager.AddGold(30);
		Assert.Equal("1,500", Label("uimaincity/content/CT/content/golditems/txt"));
		Assert.Equal("30", Label("uimaincity/content/CT/content/diamondsitems/txt"));
		MainCityController.getInstance().VoidDelegateFormationRed();
		Assert.True(MainCityController.getInstance().GetTeamformationRed().activeSelf);
		Assert.Equal("items02_1", MainCityController.getInstance().GetTeamformationRed().transform.parent.name);
	}

	// A press at one pointer position and a release at another, as the host's `press PATH X Y` and `release PATH X Y`.
	static void Swipe(string path, float fromX, float toX)
	{
		// Both events go through the object's UIEventListener, with a frame run after each. y
		// stays at 300, so only x changes between press and release.
		GameObject go = Find(path);
		Engine.MovePointer(fromX, 300f);
		UIEventListener.Get(go).onPress(go, true);
		Engine.Frame();
		Engine.MovePointer(toX, 300f);
		UIEventListener.Get(go).onPress(go, false);
		Engine.Frame();
	}

	[Fact]
	public void ASwipeTurnsTheMainCityStandAndFlipsTheVipPage()
	{
		EnterMainCity(2);
		// A 200-unit swipe to the left across the stand. After it, the hint object must exist.
		Swipe("uimaincity/content/CC/content/0", 500f, 300f);
		Wait(2);
		Assert.NotNull(Find("uimaincity/content/CC/content/hint"));
		Click("uimaincity/content/RB/content/items01_1/pic");
		Assert.Null(Find("vipui/content/CC/content/btn/Lbtn"));
		Swipe("vipui/content/CC/content/scrollview", 600f, 350f);
		Wait(2);
		Assert.NotNull(Find("vipui/content/CC/content/btn/Lbtn"));
		// After the page flip, the grid must sit at x = -1200, compared to one decimal place.
		Assert.Equal(-1200f, Find("vipui/content/CC/content/scrollview/uigrid").transform.localPosition.x, 1);
	}

	[Fact]
	public void TheGuideMovesOnOnceTheScreenItNamesIsOpenedAndClosed()
	{
		// Guide step 2 names a screen path. Opening that screen moves the step's index to 1, and
		// closing it moves the guide on to step 8.
		ServiceManager.ServiceScene.GetMainRole().SetGuideStep(2);
		UserGuideController.getInstance().StartCheck();
		string formation = UserGuideController.getInstance().GetStepPath();
		UIManager.OpenUI(formation, new UIBase(), false, Vector3.zero, 0);
		UIManager.Update();
		Assert.Equal(1, UserGuideController.getInstance().GetCurIndex());
		UIManager.CloseUI(formation);
		UIManager.Update();
		Assert.Equal(8, UserGuideController.getInstance().GetStep());
		Assert.Equal(0, UserGuideController.getInstance().GetCurIndex());
		Assert.Equal(TextItemManager.getInstance().GetText("guide_8_0"), Label("userguideui/content/CC/content/Label"));
	}

	static XmlDocument ServerConfig()
	{
		// Builds a root with each listed switch node at id 0, a ChargeBtn whose group 0 has a 0 at
		// index 1, a notice titled T, pay channel 2 and exit channel 1.
		string xml = "<root>";
		foreach (string node in new string[] { "ChargeCoinType", "ChargeDiamondType", "ChargeNewUser", "ChargeUpdateHero", "ChargeUpdateEquip",
			"ChargeUpdateSettle", "ChargeMaxHero", "ChargeMaxEquip", "ChargeMaxSettle", "ChargeMaxGuide", "ChargeWin", "ChargeWinGuide",
			"ChargeSuper", "ChargeRelive", "ChargeCoinOnline", "ChargeSuit", "ChargeLucky", "ChargeSuperSkill", "White" }) {
			xml += "<" + node + " id=\"0\"/>";
		}
		xml += "<ChargeBtn id=\"1,0,1,1;1,1,1,1;1;1\"/><Notice id=\"1\" title=\"T\" content=\"C\" copyright=\"R\"/>";
		xml += "<PayChannel id=\"2\"/><ExitChannel id=\"1\"/>";
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(xml + "</root>");
		return doc;
	}

	[Fact]
	public void AServerConfigIsAppliedAndTheBootGoesOn()
	{
		Boot();
		// The player's channel "0" has its row between two other channels' rows.
		string web = "[";
		foreach (string channel in new string[] { "7", "0", "8" }) {
			web += "{\"p1\":\"" + channel + "\",\"p2\":\"4.3\"";
			for (int i = 3; i <= 21; i++) {
				web += ",\"p" + i + "\":\"" + (channel == "0" ? i : 0) + "\"";
			}
			web += "},";
		}
		CSharpRoot.Instance.SetWebconfig(web.TrimEnd(',') + "]");
		CSharpRoot.Instance.SetXMLInfo(ServerConfig());
		Assert.Equal("4", GameConfig.GetPayType());
		Assert.Equal("21", GameConfig.GetZS());
		Assert.Equal(0, GameConfig.GetChargeCoinType());
		Assert.False(GameConfig.GetChargeBtn(0, 1));
		Assert.Equal("T", GameConfig.GetNoticeTitle());
		Assert.Equal(2, GameConfig.GetPayChannel());
		Assert.Equal(1, GameConfig.GetExitChannel());
		// After both configs are applied, the boot must still reach the login screen within 8
		// seconds.
		Wait(8);
		Assert.NotNull(UIManager.GetUI(LOGIN));
	}

	[Fact]
	public void TheLocalConfigIsRead()
	{
		Boot();
		// Values set before the read are overwritten from the local file: 1 becomes 0 and 3
		// becomes -1.
		GameConfig.SetLoadingWindow("1");
		GameConfig.SetWinBouns("3");
		CSharpRoot.Instance.ReadLocalXML();
		Assert.Equal("0", GameConfig.GetLoadingWindow());
		Assert.Equal("-1", GameConfig.GetWinBouns());
		Assert.Equal("0-1-2-3-4-5-6", GameConfig.GetWindowPlace());
	}

	[Fact]
	public void TheBackKeyInTheMainCityOpensTheExitScreenWhoseExitQuits()
	{
		EnterMainCity(2);
		// Escape in the main city opens the exit screen and must not quit. The screen's back
		// button closes it over the main city, and only its exit button sets QuitRequested.
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.False(Engine.QuitRequested);
		Click("exitui/content/CC/content/bg 1/backbtn");
		Assert.Null(UIManager.GetUI(UIDefine.UI_Exit));
		Assert.NotNull(UIManager.GetUI(MAIN));
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
		Click("exitui/content/CC/content/bg 1/exitbtn");
		Assert.True(Engine.QuitRequested);
	}
}
