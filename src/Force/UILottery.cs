using UnityEngine;
using System.Collections.Generic;

namespace Force{
	public class UILottery : UIBase {
		// Normal draws (items) are paid in coin, super draws (heroes) in gold; the main city's red
		// dot reads the same prices (coin ten draw, gold single draw).
		private const int NORMAL_ONE = 1000;
		private const int NORMAL_TEN = 10000;
		private const int SUPER_ONE = 30;
		private const int SUPER_TEN = 270;

		private LotteryGetCardMono mMono;
		private Transform mCards;
		private UILabel mCoin;
		private UILabel mGold;
		private List<GameObject> mBtns = new List<GameObject>();

		public override void OnInit()
		{
			base.OnInit();
			mCards = transform.FindChild("content/CC/cards");
			mCards.gameObject.SetActive(false);
			mCoin = transform.FindChild("content/CT/coin").GetComponent<UILabel>();
			mGold = transform.FindChild("content/CT/gold").GetComponent<UILabel>();
			mMono = new LotteryGetCardMono();
			mMono.ClassName = "LotteryGetCardMono";
			mMono.SetDelegate(ShowMoney);
			mMono.SetIsShowmNormalLeftBtnRed(Red("normal/btnone", true, NORMAL_ONE));
			mMono.SetIsShowmNormalRightBtnRed(Red("normal/btnten", true, NORMAL_TEN));
			mMono.SetIsShowmSuperLeftBtnRed(Red("super/btnone", false, SUPER_ONE));
			mMono.SetIsShowmSuperRightBtnRed(Red("super/btnten", false, SUPER_TEN));
			SceneScriptManager.Reg(mMono);
			Bind("content/CC/btnclose", OnClickClose);
			Bind("content/CC/normal/btnone", OnClickNormalOne);
			Bind("content/CC/normal/btnten", OnClickNormalTen);
			Bind("content/CC/super/btnone", OnClickSuperOne);
			Bind("content/CC/super/btnten", OnClickSuperTen);
			Bind("content/CC/normal/btnpreview", OnClickPreview);
			Bind("content/CC/super/btnpreview", OnClickPreview);
			Bind("content/CC/cards/btnok", OnClickCardsOk);
			transform.FindChild("content/CC/normal/btnone/price").GetComponent<UILabel>().text = NORMAL_ONE + string.Empty;
			transform.FindChild("content/CC/normal/btnten/price").GetComponent<UILabel>().text = NORMAL_TEN + string.Empty;
			transform.FindChild("content/CC/super/btnone/price").GetComponent<UILabel>().text = SUPER_ONE + string.Empty;
			transform.FindChild("content/CC/super/btnten/price").GetComponent<UILabel>().text = SUPER_TEN + string.Empty;
			LotteryController.getInstance().AddEventListener(LotteryController.EventDrawSingleCard, ShowCards);
			LotteryController.getInstance().AddEventListener(LotteryController.EventDrawTenCard, ShowCards);
			ShowMoney();
		}

		private void Bind(string path, UIEventListener.VoidDelegate click)
		{
			GameObject go = transform.FindChild(path).gameObject;
			UIEventListener.Get(go).onClick = click;
			mBtns.Add(go);
		}

		private VoidDelegate Red(string btn, bool coin, int price)
		{
			GameObject red = transform.FindChild("content/CC/" + btn + "/red").gameObject;
			return delegate {
				RoleObject role = ServiceManager.ServiceScene.GetMainRole();
				red.SetActive((coin ? role.GetCoin() : role.GetGold()) >= price);
			};
		}

		private void ShowMoney()
		{
			mCoin.text = ServiceManager.ServiceScene.GetMainRole().GetCoin() + string.Empty;
			mGold.text = ServiceManager.ServiceScene.GetMainRole().GetGold() + string.Empty;
		}

		private void OnClickNormalOne(GameObject go)
		{
			Draw(LotteryType.PropLottery, 1, NORMAL_ONE, 0);
		}

		private void OnClickNormalTen(GameObject go)
		{
			Draw(LotteryType.PropLottery, 10, NORMAL_TEN, 0);
			CSharpRoot.Instance.SendEvent(UmEventDefine.ClickNormaolLotteryTenBtn);
		}

		private void OnClickSuperOne(GameObject go)
		{
			Draw(LotteryType.HeroLottery, 1, 0, SUPER_ONE);
		}

		private void OnClickSuperTen(GameObject go)
		{
			Draw(LotteryType.HeroLottery, 10, 0, SUPER_TEN);
			CSharpRoot.Instance.SendEvent(UmEventDefine.ClickSupterLotteryTenBtn);
		}

		// Each lottery type draws from the pool of the same id.
		private void Draw(int type, int count, int coin, int gold)
		{
			RoleObject role = ServiceManager.ServiceScene.GetMainRole();
			if (role.GetCoin() < coin) {
				MsgHintController.getInstance().Hint(TextItemManager.getInstance().GetText("notenoughgold"));
				return;
			}
			if (role.GetGold() < gold) {
				NotDiamondshopController.getInstance().SetType(1);
				NotDiamondshopController.getInstance().InitUI();
				return;
			}
			role.AddCoin(-coin);
			role.AddGold(-gold);
			List<LotteryItem> list = LotteryController.getInstance().LotteryReward(type, type, count);
			foreach (LotteryItem item in list) {
				LotteryController.getInstance().AddItemInBack(item);
			}
			LotteryController.getInstance().SetDrawCardList(list);
		}

		private void ShowCards(object args)
		{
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
			LotterPreViewController.getInstance().SetData(go.transform.parent.name == "super" ? LotteryType.HeroLottery : LotteryType.PropLottery);
			LotterPreViewController.getInstance().InitUI();
		}

		private void OnClickClose(GameObject go)
		{
			UIManager.CloseUI("force/ui/lotteryui/lotteryui");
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
