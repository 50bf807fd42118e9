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
