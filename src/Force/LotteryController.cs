/*
 * Rolls lottery rewards and grants them to the player. LotteryReward chooses a configured pool for
 * each draw, and early draws, a guide step or fixed reward counts can override the requested pool;
 * it then draws a weighted item from that pool. SetDrawCardList announces the results by event,
 * and AddItemInBack grants one result to the main role.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Force{
	public class LotteryController : IController {
		public LotteryController()
		{
		}

		private static LotteryController _self = null;
		public static LotteryController getInstance()
		{
			if(_self == null){
				_self = new LotteryController();
			}
			return _self;
		}

		public override int GetAnchor ()
		{
			return 9;
		}
		
		public override bool GetPop ()
		{
			return true;
		}
		
		public override Vector3 GetOffset ()
		{
			return Vector3.zero;
		}
		
		public override string GetUIPath ()
		{
			return "force/ui/lotteryui/lotteryui";
		}
		public override void DestroyUI ()
		{
			base.DestroyUI ();
		}
		public void InitUI()
		{
			if (GetUIInited == true) {
				return;
			}
			UILottery mUI = new UILottery();
			base.InitUI (mUI);
		}

		private bool mIsShowMainRed = false;
		public bool IsShowMainRed {
			get {
				return mIsShowMainRed;
			}
			set {
				mIsShowMainRed = value;
			}
		}

		public const string EventDrawSingleCard = "EventDrawSingleCard";
		public const string EventDrawTenCard ="EventDrawTenCards";
		/// <summary>
		/// Only lists of 1 or 10 items raise an event; a list of any other size is dropped without
		/// notice.
		/// </summary>
		public void SetDrawCardList(List<LotteryItem> list)
		{
			int count = list.Count;
			if(count == 1)
			{
				DispatchEvent(EventDrawSingleCard,list);
			}
			else if(count == 10)
			{
				DispatchEvent(EventDrawTenCard,list);
			}
		}
		
		public void AddItemInBack(LotteryItem item)
		{
			// Types 2, 3 and 4 grant coins, an item or an NPC. Any other type grants nothing, yet
			// the task checks below still run.
			if (item.type == 2) {
				ServiceManager.ServiceScene.GetMainRole ().AddCoin (item.num);
			} else if (item.type == 3) {
				ServiceManager.AddItem (item.itemid, item.num);
			}else if (item.type == 4) {
				ServiceManager.AddNPC (item.itemid);
			}
			ServiceManager.CheckUserTask(5);
			ServiceManager.CheckUserTask(6);
			ServiceManager.CheckUserTask(7);
		}

		
		
		public List<LotteryItem> LotteryReward(int lotterytype, int type, int count)
		{
			List<LotteryItem> list = new List<LotteryItem>();
			// num + i is the running lottery count for each draw. With num 3 and count 10, draws 0
			// and 1 have counts 3 and 4, so they take the unlucky pool.
			int num = ServiceManager.ServiceScene.GetMainRole().GetLotteryCount();
			bool isLottery = false;
			if (lotterytype == LotteryType.PropLottery || lotterytype == LotteryType.HeroLottery)
			{
				isLottery = true;
			}
			for(int i = 0; i<count; i++)
			{
				int _type = type;
				UnityEngine.Debug.LogError("lottery card : " + (num + i));
				// Later checks win: the guide-step pool replaces the unlucky pool, and a matching
				// fixed reward replaces both.
				if(CheckUnLuckyLotteryIsTrue(num + i))
				{
					_type = UnLuckLotteryPoolId;
				}
				if(CheckFirstLotteryIsTrue())
				{
					_type = FirstLotteryPoolId;
				}
				if (isLottery)
				{
					_type =  CheckMustGetReward(num + i, _type);
				}
				LotteryItem item = GetLotteryItem(_type, false);
				list.Add(item);
			}
			// Only prop and hero lotteries advance the stored count; draws of other types leave it
			// unchanged.
			if (isLottery)
			{
				ServiceManager.ServiceScene.GetMainRole().AddLotteryCount(count);
			}
			return list;
		}
		
		
		private bool CheckFirstLotteryIsTrue()
		{
			UnityEngine.Debug.Log("in first lottery :" + UserGuideController.getInstance().GetStep());
			return (UserGuideController.getInstance().GetStep() == 8);
		}
		
		private const int FirstLotteryPoolId = 8;
		
		private const int UnLuckLotteryPoolId = 3;
		
		private const int UnLuckLotteryCount = 5;
		
		/// <summary>
		/// True for counts 0-4, or five draws starting from zero.
		/// </summary>
		private bool CheckUnLuckyLotteryIsTrue(int count)
		{
			return (count < UnLuckLotteryCount);
		}
		
		private LotteryItem GetLotteryItem(int type, bool canEmpty)
		{
			LotteryListData plist = ConfigManager.Instance.LotteryConfigClass.GetDataList(type);
			int total = 0;
			// Walks the cumulative weights until they reach the roll. With degrees 5, 3 and 2 and
			// a roll of 7, the totals run 5 then 8, so the second item is picked.
			int roll = UnityEngine.Random.Range(1,plist.totaldegree );
			for(int j = 0; j<plist.itemlist.Count; j++)
			{
				total += plist.itemlist[j].degree;
				if(total >= roll)
				{
					return new LotteryItem(){type = plist.itemlist[j].type, itemid = plist.itemlist[j].itemid, num = plist.itemlist[j].num};
				}
			}
			
			// When nothing matched, null is returned only if the caller allows an empty result;
			// otherwise it rolls again.
			if(canEmpty)
			{
				return null;
			}
			
			return GetLotteryItem(type, canEmpty);
		}
		
		private int CheckMustGetReward(int count, int oldtype)
		{
			LotteryRewardData data = ConfigManager.Instance.LotteryConfigClass.GetNestRewardItem(count);
			if (data == null)
			{
				return oldtype;
			}
			UnityEngine.Debug.LogError("lottery count :" + count + " reward count :" + data.cout + "type :" + oldtype);
			// The config entry replaces the pool only when its count equals this draw's count
			// exactly.
			if(data.cout == count)
			{
				return data.poolid;
			}
			return oldtype;
		}
	}
	
	public class LotteryItem{
		public int type = 0;
		public int itemid = 0;
		public int num = 0;
	}
	
	public class LotteryType {
		public LotteryType()
		{
		}
		public const int TotalLottery = 1;
		public const int PropLottery = 2;
		public const int HeroLottery = 3;
	}
}
