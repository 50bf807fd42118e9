/*
 * Checks game settings that must hold beyond one call: charge switches must read back after
 * Engine.Reset, place and pack strings must pair into the popup gift table, an unknown IAP id must
 * get string.Empty, and CDataBaseManager must keep one instance per path until it is closed.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class GameConfigTests : GameTest
{
	[Fact]
	public void ChargeSwitchesAreKeptInPlayerPrefsAcrossARestart()
	{
		Assert.True(GameConfig.GetChargeBtn(3, 0));
		GameConfig.SetChargeCoinType(0);
		// Groups split on ';' and switches on ','. Group 0 is 1,0,1,1, so (0,1) reads false and
		// (0,2) reads true. Group 2 is the lone 0, so (2,0) reads false.
		GameConfig.SetChargeBtn("1,0,1,1;1,1,1,1;0;1");
		Engine.Reset(mDataPath);
		Assert.Equal(0, PlayerPrefs.GetInt("ChargeCoinType", 1));
		Assert.False(GameConfig.GetChargeBtn(0, 1));
		Assert.True(GameConfig.GetChargeBtn(0, 2));
		Assert.False(GameConfig.GetChargeBtn(2, 0));
	}

	[Fact]
	public void PopupGiftLayoutPairsEachPlaceWithItsPackGroup()
	{
		// Place 0 takes packs 1 and 2, and place 2 takes pack 0, which the asserts below check as
		// UI_MainCity and UI_SettleFight_Win.
		GameConfig.SetWindowPlace("0-2");
		GameConfig.SetWindowPack("1,2-0");
		GameConfig.InitPopupGiftDic();
		Dictionary<WindowsPlace, List<WindowsPack>> dic = GameConfig.GetPopupGiftDic();
		Assert.Equal(2, dic.Count);
		Assert.Equal(new List<WindowsPack> { WindowsPack.coin_500000, WindowsPack.diamond_500 }, dic[WindowsPlace.UI_MainCity]);
		Assert.Equal(new List<WindowsPack> { WindowsPack.none }, dic[WindowsPlace.UI_SettleFight_Win]);
	}
}

public class IAPPropIDTests : GameTest
{
	[Fact]
	public void AnIdMatchingNoEntryGivesAnEmptyKey()
	{
		IAPPropID.Init();
		Assert.Equal(string.Empty, IAPPropID.GetKey("nope"));
	}
}

public class CDataBaseManagerTests : GameTest
{
	[Fact]
	public void KeepsOneInstancePerPathUntilClosed()
	{
		string path = Path.Combine(mDataPath, "a.db");
		CDBInstance db = CDataBaseManager.GetDBInstance(path);
		Assert.Same(db, CDataBaseManager.GetDBInstance(path));
		Assert.Null(CDataBaseManager.GetDBInstance(""));
		Assert.True(CDataBaseManager.CloseDB(path));
		Assert.False(CDataBaseManager.CloseDB(path));
		Assert.NotSame(db, CDataBaseManager.GetDBInstance(path));
		CDataBaseManager.CloseAll();
		Assert.False(CDataBaseManager.CloseDB(path));
	}
}
