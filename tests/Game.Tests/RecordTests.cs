using System.Collections.Generic;
using Xunit;

public class RecordTests : GameTest
{
	static RoleObject Role()
	{
		return ServiceManager.ServiceScene.GetMainRole();
	}

	[Fact]
	public void MoneyHeroItemFormationAndSignInAreThereAfterARestart()
	{
		ServiceManager.AddCoin(500);
		ServiceManager.AddGold(30);
		ServiceManager.AddCoin(-200);
		NpcObject hero = ServiceManager.AddNPC(3000015);
		Role().SetHeroFormationOn(hero, 1);
		ServiceManager.AddItem(4001, 2);
		Role().MarkSign("1-0");
		Role().SetContinueSign(1);
		ServiceManager.UpdateUserSign();
		DBVersionManager.CloseLocalDB();

		RoleObject role = Role();
		Assert.Equal(300, role.GetCoin());
		Assert.Equal(30, role.GetGold());
		Assert.Equal(3000015, role.GetMainHeroNpc().npcId);
		Assert.Equal(2, role.GetItemNum(4001));
		Assert.Equal(new List<string> { "1-0" }, role.GetSign());
		Assert.Equal(1, role.GetContinueSign());
		Assert.NotEqual(string.Empty, role.GetLastSign());
	}

	[Fact]
	public void AHeroPlacedInATakenSlotPushesTheOtherOutAndComesOutAgain()
	{
		NpcObject first = ServiceManager.AddNPC(3000015);
		NpcObject second = ServiceManager.AddNPC(3000009);
		Role().SetHeroFormationOn(first, 2);
		Role().SetHeroFormationOn(second, 2);
		Assert.Equal(0, first.isFormation);
		Assert.Equal(new List<NpcObject> { second }, Role().GetFormationNpc());
		Role().SetHeroFormationOff(second);
		Assert.Empty(Role().GetFormationNpc());
		Assert.Equal(2, Role().GetUnFormationNpc().Count);
	}

	[Fact]
	public void AGiftCanBeBoughtUntilItsLimit()
	{
		ChargeShopData gift = ConfigManager.Instance.ChargeShopConfigClass.GetChargeShopData(1025);
		Assert.True(gift.Ipurchnum > 0);
		for (int i = 0; i < gift.Ipurchnum; i++) {
			Assert.True(Role().CheckSuitLimt());
			Role().SetAstrictshop("1025");
		}
		Assert.False(Role().CheckSuitLimt());
		Assert.Equal(gift.Ipurchnum, ServiceManager.astrictshopList.FindAll(s => s == "1025").Count);
	}
}

public class ConfigTests : GameTest
{
	[Fact]
	public void EachTableFindsItsRowAndGivesNullForAMissingId()
	{
		ConfigManager c = ConfigManager.Instance;
		Assert.Equal(3000015, c.HeroConfigClass.GetHeroData(3000015).id);
		Assert.Null(c.HeroConfigClass.GetHeroData(1));
		Assert.NotNull(c.NpcConfigClass.GetNpcData(7001));
		Assert.NotNull(c.MissionConfigClass.GetSubMissionData(1, 1));
		Assert.Null(c.MissionConfigClass.GetSubMissionData(99, 1));
		Assert.NotNull(c.ItemsConfigClass.GetItemData(4001));
		Assert.Null(c.ItemsConfigClass.GetItemData(-5));
		Assert.NotNull(c.SignConfigClass.GetSignData("1-0"));
		Assert.NotNull(c.VipConfigClass.GetVipData("1-1"));
		Assert.NotNull(c.ChargeConfigClass.GetChargeData(1018));
		Assert.NotNull(c.OccConfigClass.GetOccData(4000001));
		Assert.True(c.ShopConfigClass.GetShopIds(1).Count > 1);
		Assert.True(c.ChargeShopConfigClass.GetAllGiftShopId().Count > 1);
	}

	[Fact]
	public void TheUpgradeCostGrowsWithTheLevel()
	{
		GameConfigClass table = ConfigManager.Instance.GameConfigClass;
		Assert.Equal(500, table.GetUpdateCost(1, 1).coin);
		Assert.Equal(1000, table.GetUpdateCost(1, 2).coin);
		Assert.Null(table.GetUpdateCost(1, 999));
	}
}
