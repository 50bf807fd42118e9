/*
 * Lottery screen with four draw buttons; a button's index from 0 to 3 picks its price, currency
 * and draw size. Indexes below 2 pay coin for item draws and 2 and 3 pay gold for hero draws; even
 * indexes draw one card and odd ones ten. A draw deducts the price, gets rewards from
 * LotteryController and hands the list back to it. ShowCards runs on the controller's single and
 * ten card events. A registered script object holds ShowMoney and one red-dot delegate per draw.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Force{
	public class UILottery : UIBase {
		// Normal draws (items) are paid in coin, super draws (heroes) in gold, each as a single or a ten
		// draw; the main city's red dot reads the same prices (coin ten draw, gold single draw).
		private static readonly string[] DRAWS = { "normal/btnone", "normal/btnten", "super/btnone", "super/btnten" };
		private static readonly int[] PRICES = { 1000, 10000, 30, 270 };

		private LotteryGetCardMono mMono;
		private Transform mCards;
		private UILabel mCoin;
		private UILabel mGold;
		/// <summary>
		/// mDraws holds only the four draw buttons in DRAWS order, so IndexOf on a clicked button
		/// gives its draw index. mBtns holds every bound button so that Destroy can unbind them.
		/// </summary>
		private List<GameObject> mDraws = new List<GameObject>();
		private List<GameObject> mBtns = new List<GameObject>();

		public override void OnInit()
		{
			base.OnInit();
			mCards = transform.FindChild("content/CC/cards");
			mCards.gameObject.SetActive(false);
			mCoin = transform.FindChild("content/CT/coin").GetComponent<UILabel>();
			mGold = transform.FindChild("content/CT/gold").GetComponent<UILabel>();
			for (int i = 0; i < DRAWS.Length; i++) {
				mDraws.Add(Bind("content/CC/" + DRAWS[i], OnClickDraw));
			}
			Bind("content/CC/btnclose", OnClickClose);
			Bind("content/CC/normal/btnpreview", OnClickPreview);
			Bind("content/CC/super/btnpreview", OnClickPreview);
			Bind("content/CC/cards/btnok", OnClickCardsOk);
			// The script object gets the money delegate and the four red-dot delegates. It stays
			// registered with SceneScriptManager until Destroy unregisters it.
			mMono = new LotteryGetCardMono();
			mMono.ClassName = "LotteryGetCardMono";
			mMono.SetDelegate(ShowMoney);
			mMono.SetIsShowmNormalLeftBtnRed(Red(0));
			mMono.SetIsShowmNormalRightBtnRed(Red(1));
			mMono.SetIsShowmSuperLeftBtnRed(Red(2));
			mMono.SetIsShowmSuperRightBtnRed(Red(3));
			SceneScriptManager.Reg(mMono);
			LotteryController.getInstance().AddEventListener(LotteryController.EventDrawSingleCard, ShowCards);
			LotteryController.getInstance().AddEventListener(LotteryController.EventDrawTenCard, ShowCards);
			ShowMoney();
		}

		private GameObject Bind(string path, UIEventListener.VoidDelegate click)
		{
			GameObject go = transform.FindChild(path).gameObject;
			UIEventListener.Get(go).onClick = click;
			mBtns.Add(go);
			return go;
		}

		// The guide's first draw (step 8, drawn from the guide's pool) is free.
		private int Price(int draw)
		{
			// All three conditions must hold, so draw 0 is free only before any draw has been
			// made. ShowMoney then shows 0 as its price too.
			if (draw == 0 && UserGuideController.getInstance().GetStep() == 8 && ServiceManager.ServiceScene.GetMainRole().GetLotteryCount() == 0) {
				return 0;
			}
			return PRICES[draw];
		}

		private int Money(int draw)
		{
			RoleObject role = ServiceManager.ServiceScene.GetMainRole();
			return draw < 2 ? role.GetCoin() : role.GetGold();
		}

		private VoidDelegate Red(int draw)
		{
			// The red child is looked up once. The returned delegate captures it and the draw
			// index, so each call checks the current money against the current price.
			GameObject red = mDraws[draw].transform.FindChild("red").gameObject;
			return delegate {
				// The dot is lit when the role can pay: 1200 coin against the 1000 single normal
				// draw lights it.
				red.SetActive(Money(draw) >= Price(draw));
			};
		}

		private void ShowMoney()
		{
			mCoin.text = Money(0) + string.Empty;
			// Money(0) gives the coin total and Money(2) the gold total.
			mGold.text = Money(2) + string.Empty;
			for (int i = 0; i < DRAWS.Length; i++) {
				mDraws[i].transform.FindChild("price").GetComponent<UILabel>().text = Price(i) + string.Empty;
			}
		}

		// Each lottery type draws from the pool of the same id.
		private void OnClickDraw(GameObject go)
		{
			// Only the four draw buttons are bound to this handler, so the index is always 0 to 3.
			int draw = mDraws.IndexOf(go);
			int price = Price(draw);
			if (Money(draw) < price) {
				// A coin shortfall only shows a text hint. A gold shortfall opens the shop dialog
				// with type 1.
				if (draw < 2) {
					MsgHintController.getInstance().Hint(TextItemManager.getInstance().GetText("notenoughgold"));
				} else {
					NotDiamondshopController.getInstance().SetType(1);
					NotDiamondshopController.getInstance().InitUI();
				}
				return;
			}
			RoleObject role = ServiceManager.ServiceScene.GetMainRole();
			int type = draw < 2 ? LotteryType.PropLottery : LotteryType.HeroLottery;
			// Index 3, for example, is an odd gold draw: ten hero cards for 270 gold.
			int count = draw % 2 == 0 ? 1 : 10;
			if (draw < 2) {
				role.AddCoin(-price);
			} else {
				role.AddGold(-price);
			}
			List<LotteryItem> list = LotteryController.getInstance().LotteryReward(type, type, count);
			foreach (LotteryItem item in list) {
				LotteryController.getInstance().AddItemInBack(item);
			}
			LotteryController.getInstance().SetDrawCardList(list);
			// Only ten-card draws send an event through CSharpRoot, with separate ids for normal
			// and super.
			if (count == 10) {
				CSharpRoot.Instance.SendEvent(draw < 2 ? UmEventDefine.ClickNormaolLotteryTenBtn : UmEventDefine.ClickSupterLotteryTenBtn);
			}
		}

		private void ShowCards(object args)
		{
			// The event argument must be the drawn list. Slots card0 to card9 exist, and any slot
			// past the list count is hidden, so a single draw shows only card0.
			List<LotteryItem> list = (List<LotteryItem>)args;
			mCards.gameObject.SetActive(true);
			for (int i = 0; i < 10; i++) {
				Transform card = mCards.FindChild("card" + i);
				card.gameObject.SetActive(i < list.Count);
				if (i < list.Count) {
					UISuitgiftbag.ShowReward(card, list[i].type, list[i].itemid, list[i].num);
				}
			}
		}

		private void OnClickCardsOk(GameObject go)
		{
			mCards.gameObject.SetActive(false);
		}

		private void OnClickPreview(GameObject go)
		{
			// The preview depends on the button's parent name: "super" opens the hero pool, and
			// any other parent opens the item pool.
			LotterPreViewController.getInstance().SetData(go.transform.parent.name == "super" ? LotteryType.HeroLottery : LotteryType.PropLottery);
			LotterPreViewController.getInstance().InitUI();
		}

		private void OnClickClose(GameObject go)
		{
			UIManager.CloseUI("force/ui/lotteryui/lotteryui");
			// The main city's lottery dot follows the money left after the draws.
			if (MainCityController.getInstance().VoidDelegateLotterRed != null) {
				MainCityController.getInstance().VoidDelegateLotterRed();
			}
		}

		public override void Destroy()
		{
			base.Destroy();
			foreach (GameObject go in mBtns) {
				UIEventListener.Get(go).onClick = null;
			}
			LotteryController.getInstance().RemoveEventListener(LotteryController.EventDrawSingleCard, ShowCards);
			LotteryController.getInstance().RemoveEventListener(LotteryController.EventDrawTenCard, ShowCards);
			SceneScriptManager.UnReg(mMono);
		}
	}
}
