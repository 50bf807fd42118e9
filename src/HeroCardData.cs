/*
 * Drives one hero card. CreatHeroCard binds it to a UI root, finds the five power digits and
 * subscribes to pay callbacks; SetNewCardData then fills name, picture, background, stars and
 * power from config. Level up pays coin and gold from the level cost table, a paid purchase jumps
 * to the level cap, and star up swaps in the evolution id. Each of these paths saves the npc,
 * dispatches a refresh event and runs the matching callback. OnDestroy must be called to remove
 * the pay listener.
 */
using UnityEngine;

public class HeroCardData {
	private Transform mRoot;
	private NpcObject mData;
	private VoidDelegate mLevelUpCallBack;
	private VoidDelegate mStarUpCallBack;
	private UISprite[] mPowerNums;
	private bool mPaying;

	public static HeroCardData CreatHeroCard(Transform root, NpcObject data)
	{
		HeroCardData card = new HeroCardData();
		card.mRoot = root;
		card.mPowerNums = new UISprite[5];
		for (int i = 0; i < 5; i++) {
			// Digits are stored in reverse child order: slot 0 is child 4 and slot 4 is child 0.
			card.mPowerNums[i] = root.FindChild("power/num/" + (4 - i)).GetComponent<UISprite>();
		}
		// The listener keeps this card alive until OnDestroy removes it, so every card created
		// here needs that call.
		IClientEventManager.ClientDispatcher.AddEventListener("Event_PayCallBack", card.OnPayCallBack);
		card.SetNewCardData(data);
		return card;
	}

	public void SetLevelUpCallBack(VoidDelegate callback)
	{
		mLevelUpCallBack = callback;
	}

	public void SetStarUpCallBack(VoidDelegate callback)
	{
		mStarUpCallBack = callback;
	}

	public void SetNewCardData(NpcObject data)
	{
		mData = data;
		HeroData hero = ConfigManager.Instance.HeroConfigClass.GetHeroData(data.npcId);
		UILabel name = mRoot.FindChild("name").GetComponent<UILabel>();
		name.text = hero.name;
		name.color = LHelp.GetNameColorByQuality(hero.quality);
		AsynTexture pic = mRoot.FindChild("pic").GetComponent<AsynTexture>();
		// The picture is cleared first so that a reused card drops the previous hero's picture
		// before loading the new one.
		pic.ClearData();
		pic.SetData(hero.modelicon, Vector3.one);
		mRoot.FindChild("bg").GetComponent<UISprite>().spriteName = LHelp.GetQualityCentreSpriteName(hero.quality);
		for (int i = 1; i <= 6; i++) {
			mRoot.FindChild("stars/" + i).gameObject.SetActive(hero.quality >= i);
		}
		SetHeroCardPower();
	}

	public void SetHeroCardPower()
	{
		RoleObject role = ServiceManager.ServiceScene.GetMainRole();
		int power = LHelp.GetHeroPower(role.GetHeroAttack(mData), role.GetHeroHp(mData));
		LHelp.SetFightPowerNum("gj", LabelHelp.ParseNum(power), mPowerNums);
	}

	public bool HeroLevelUpEvent()
	{
		if (mData.isLevelMax()) {
			MsgHintController.getInstance().Hint(TextItemManager.getInstance().GetText("level_hint"));
			return false;
		}
		RoleObject role = ServiceManager.ServiceScene.GetMainRole();
		// The cost row is looked up with the current level, so going from 5 to 6 pays level 5's
		// row.
		UpGradeData cost = ConfigManager.Instance.GameConfigClass.GetUpdateCost(1, mData.level);
		// Coin is checked before gold, and nothing is deducted unless both suffice. On a
		// shortfall, the shop that opens follows the game config; any other setting opens nothing.
		if (role.GetCoin() < cost.coin) {
			if (GameConfig.GetChargeCoinType() == 1) {
				NotDiamondshopController.getInstance().SetType(2);
				NotDiamondshopController.getInstance().InitUI();
			} else if (GameConfig.GetChargeCoinType() == 2) {
				GoldShopController.getInstance().InitUi();
			}
			return false;
		}
		if (role.GetGold() < cost.gold) {
			if (GameConfig.GetChargeDiamondType() == 1) {
				NotDiamondshopController.getInstance().SetType(1);
				NotDiamondshopController.getInstance().InitUI();
			} else if (GameConfig.GetChargeDiamondType() == 2) {
				DiamondShopController.getInstance().InitUi();
			}
			return false;
		}
		role.AddCoin(-cost.coin);
		role.AddGold(-cost.gold);
		SetLevel(mData.level + 1);
		return true;
	}

	private void SetLevel(int level)
	{
		// SetLevel may raise several levels at once, as the paid purchase does.
		int oldlevel = mData.level;
		mData.level = level;
		ServiceManager.UpdateNpcInfo(mData);
		ServiceManager.CheckUserTask(2);
		ServiceManager.CheckUserTask(4);
		// The refresh event and the callback run before the level gifts below.
		IClientEventManager.ClientDispatcher.DispatchEvent("Event_UIReFresh", 1);
		if (mLevelUpCallBack != null) {
			mLevelUpCallBack();
		}
		// Each level gained is checked once: going from 3 to 6 checks rows 4, 5 and 6. A null row
		// is skipped.
		for (int i = oldlevel + 1; i <= level; i++) {
			UpGradeData data = ConfigManager.Instance.GameConfigClass.GetUpdateCost(1, i);
			if (data != null) {
				data.upgradeEvent.CheckLevelGift(3);
			}
		}
	}

	public void SuperHeroLevelUpEventOne()
	{
		if (mData.isLevelMax()) {
			MsgHintController.getInstance().Hint(TextItemManager.getInstance().GetText("level_hint"));
			return;
		}
		// Every card hears the same pay callback, so this flag marks the card that started the
		// purchase.
		mPaying = true;
		DXIGame.Pay("Upgrade_Max");
	}

	private void OnPayCallBack(object obj)
	{
		// Only a matching product id on the card that asked raises the hero to its levelmax. The
		// flag is cleared after any callback, matched or not.
		if (mPaying && IAPPropID.IDContrains("Upgrade_Max", (string)obj)) {
			SetLevel(ConfigManager.Instance.HeroConfigClass.GetHeroData(mData.npcId).levelmax);
		}
		mPaying = false;
	}

	public void HeroStarUpEventOne()
	{
		// HeroStarUp is handed to UpStarController as its completion callback, so the card changes
		// only when that runs.
		UpStarController.getInstance().SetUpStar(1, mData, null, HeroStarUp);
		UpStarController.getInstance().InitUI();
	}

	private void HeroStarUp()
	{
		// Only the npc id changes, to the evolution target; the level and other fields stay. The
		// card is then refilled from the new hero's config.
		mData.npcId = ConfigManager.Instance.HeroConfigClass.GetHeroData(mData.npcId).evolutionId;
		ServiceManager.UpdateNpcInfo(mData);
		SetNewCardData(mData);
		IClientEventManager.ClientDispatcher.DispatchEvent("Event_UIReFresh", 1);
		if (mStarUpCallBack != null) {
			mStarUpCallBack();
		}
	}

	public void OnDestroy()
	{
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_PayCallBack", OnPayCallBack);
		mLevelUpCallBack = null;
		mStarUpCallBack = null;
		mData = null;
		mRoot = null;
	}
}
