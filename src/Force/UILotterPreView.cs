/*
 * Preview grid for one lottery pool. Each pool entry is cloned from a hidden template and drawn
 * through UISuitgiftbag.ShowReward. The close button closes the screen by its prefab path.
 */
using UnityEngine;

namespace Force{
	public class UILotterPreView : UIBase {
		private GameObject mClose;

		// Lists what the pool of the lottery type handed by the lottery screen can give.
		public override void OnInit()
		{
			base.OnInit();
			// The controller's data must be a boxed int. UILottery sets it from LotteryType before
			// calling InitUI.
			LotteryListData pool = ConfigManager.Instance.LotteryConfigClass.GetDataList((int)LotterPreViewController.getInstance().GetData());
			Transform grid = transform.FindChild("content/CC/list/grid");
			GameObject template = transform.FindChild("content/CC/item").gameObject;
			template.SetActive(false);
			for (int i = 0; i < pool.itemlist.Count; i++) {
				GameObject go = GameObjectTool.Instantiate(template);
				go.name = i + string.Empty;
				go.transform.parent = grid;
				// Entries run five to a row, 130 apart across and 150 down. Entry 7 lands in
				// column 2, row 1, at (260, -150).
				go.transform.localPosition = new Vector3(130 * (i % 5), -150 * (i / 5), 0);
				go.transform.localScale = Vector3.one;
				go.SetActive(true);
				UISuitgiftbag.ShowReward(go.transform, pool.itemlist[i].type, pool.itemlist[i].itemid, pool.itemlist[i].num);
			}
			mClose = transform.FindChild("content/CC/btnclose").gameObject;
			UIEventListener.Get(mClose).onClick = OnClickClose;
		}

		private void OnClickClose(GameObject go)
		{
			UIManager.CloseUI("force/ui/lotteryui/lotterycardsui");
		}

		public override void Destroy()
		{
			base.Destroy();
			UIEventListener.Get(mClose).onClick = null;
		}
	}
}
