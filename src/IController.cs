/*
 * Base class for screen controllers and the registry of open screens. A subclass supplies the
 * prefab path and popup settings through its overrides and then calls InitUI. InitUI opens the
 * screen, marks it open, registers it by path and queues any gift offers tied to that screen;
 * Remove later destroys and unregisters it. Registering and removing certain paths also calls
 * DXIGame.ShowAD, depending on chapter, section and guide step.
 */
using UnityEngine;
using SDK.Lib;
using System.Collections.Generic;
using Force;
public class IController : ClientEventDispatcher {
	/// <summary>
	/// Shared by all controllers and keyed by UI path, so at most one controller is registered per
	/// path.
	/// </summary>
	private static Dictionary<string,IController> mDic = new Dictionary<string, IController>();
	public IController()
	{
	}
	public static void Push(string path,IController controller)
	{
		// A path that is already present is ignored, ad check included, until Remove drops it.
		if(mDic.ContainsKey(path) == false)
		{
			mDic.Add(path,controller);
			if(path == "force/ui/fightherosui/pauseui")
			{
				DXIGame.ShowAD();
			}
			else if(path == "force/ui/settlementui/settlementui")
			{
				int chap = FightManager.GetInstance ().GetChapter ();
				int sect = FightManager.GetInstance ().GetSection ();
				// Settlement ads skip chapter 1 sections 1 and 2, then show on odd sections:
				// chapter 2 section 3 shows one, section 4 does not.
				if(chap == 1)
				{
					if(sect == 1 || sect == 2)
					{
						return;
					}
				}
				
				if(sect % 2 == 1)
				{
					DXIGame.ShowAD();
				}
			}
			else if(path == "force/ui/chargeui/onlineawardui")
			{
				DXIGame.ShowAD();
			}
			else if(path == "force/ui/teamfrmation/teamfomationui")
			{
				int chap = CarbonMissionController.getInstance().GetClickedChapter ();
				int sect = CarbonMissionController.getInstance().GetClickedSection ();
				// Team formation ads apply only when that controller's type is 2. Chapter 1
				// sections 1 to 3 are skipped, and even sections show one.
				if(TeamFormationController.getInstance().GetType() == 2)
				{
					if(chap == 1)
					{
						if(sect == 1 || sect == 2 || sect == 3)
						{
							return;
						}
					}
					if(sect % 2 == 0)
					{
						DXIGame.ShowAD();
					}
				}
			}
		}
	}
	public static void Remove(string path)
	{
		if(mDic.ContainsKey(path))
		{
			IController controller = mDic[path];
			controller.DestroyUI();
			mDic.Remove(path);
			// While the guide screen is still registered it counts as a second entry, so the main
			// city counts as alone at 2 entries instead of 1.
			int mainCityOnlyCount = (mDic.ContainsKey("force/ui/userguide/userguideui"))?2:1;
			if(mDic.Count == mainCityOnlyCount)
			{
				foreach(KeyValuePair<string,IController> kv in mDic)
				{
					if(kv.Key == "force/ui/maincity/uimaincity")
					{
						if(UserGuideController.getInstance ().GetStep () > 8)
						{
							DXIGame.ShowAD();
						}
					}
				}
			}
		}
	}
	private bool mUIInited;
	private object mData;
	
	private VoidDelegate mCloseCallBack;
	public void SetCloseCallBack(VoidDelegate _callback)
	{
		mCloseCallBack = _callback;
	}
	
	
	

	public void SetData(object data)
	{
		mData = data;
	}
	public object GetData()
	{
		return mData;
	}
	
	public virtual string GetUIPath()
	{
		return string.Empty;
	}
	public virtual bool GetPop()
	{
		return true;
	}
	public virtual bool GetHide()
	{
		return false;
	}

	public virtual int GetAnchor()
	{
		return UIGameInfo.ANCHOR_CENTER;
	}
	public virtual Vector3 GetOffset()
	{
		return Vector3.zero;
	}
	public virtual int GetPopEffect()
	{
		return UIPopEffect.Nothing;
	}
	private WindowsPlace place;
	/// <summary>
	/// Order matters: the screen is opened before it is marked open and registered, and gift offers
	/// for this path are gathered last.
	/// </summary>
	public virtual void InitUI(UIBase uiBase)
	{
		string path = GetUIPath ();
		bool pop = GetPop ();
		int popeffect = GetPopEffect ();
		Vector3 offset = GetOffset ();
		
		UIManager.OpenUI (path, uiBase,pop,offset,popeffect);
		
		mUIInited = true;
		Push (path,this);
		PopupGift ();
	}
	
	public bool GetUIInited {
		get {
			return mUIInited;
		}
		set {
			mUIInited = value;
		}
	}
	public virtual void ShowUI()
	{
		string path = GetUIPath ();
		UIManager.ShowUI (path);
	}
	public void HideUI()
	{
		string path = GetUIPath ();
		UIManager.HideUI (path);
	}
	/// <summary>
	/// The close callback runs at most once per SetCloseCallBack, because it is cleared right after
	/// it is called.
	/// </summary>
	public virtual void DestroyUI()
	{
		mData = null;
		mUIInited = false;
		if(mCloseCallBack!=null)
		{
			mCloseCallBack();
			mCloseCallBack = null;
		}
	}
	
	private void PopupGift()
	{
		place = WindowsPlace.UI_Null;
		if(GetUIPath() == "force/ui/maincity/uimaincity")
		{
			place = WindowsPlace.UI_MainCity;
		}
		else if(GetUIPath() == "force/ui/gamelevelui/gamelevelsui")
		{
			place = WindowsPlace.UI_Carbon;
		}
		else if(GetUIPath() == "force/ui/chargeui/onlineawardui")
		{
			if(OnlineAwardController.getInstance().GetTime() != 0)
			{
				place = WindowsPlace.UI_OnlineAward;
			}
		}
		else if(GetUIPath() == "force/ui/shopping/shopping")
		{
			place = WindowsPlace.UI_Shopping;
		}
		else if(GetUIPath() == "force/ui/teamfrmation/teamfomationui")
		{
			place = WindowsPlace.UI_TeamFomation;
		}
		else if(GetUIPath() == "force/ui/settlementui/settlementui")
		{
			if(SettleFightController.getInstance().GetFightData().isWin == 1)
			{
				place = WindowsPlace.UI_SettleFight_Win;
			}
			else
			{
				place = WindowsPlace.UI_SettleFight_Lose;
			}
		}
		List<WindowsPack> pack = new List<WindowsPack>();
		// A place with no configured packs leaves pack null and ends here; UI_Null is looked up
		// like any other place.
		GameConfig.GetPopupGiftDic().TryGetValue(place, out pack);
		List<ChargeData> list = new List<ChargeData>();
		if(pack == null || pack.Count == 0)
		{
			return;
		}
		foreach(WindowsPack p in pack)
		{
			if(p == WindowsPack.coin_500000)
			{
				if(UserGuideController.getInstance().GetStep () >= 11 && 
					MainCityController.isfirstToMain == false)
				{
					ChargeData data = ConfigManager.Instance.ChargeConfigClass.GetChargeData(1018);
					list.Add(data);
				}
			}
			else if(p == WindowsPack.diamond_500)
			{
				// Fails at step 9 or below when the index is 1, and at step 9 whatever the index.
				// For example, step 10 passes, step 5 with index 2 passes, and step 9 with index 2
				// fails.
				if((UserGuideController.getInstance().GetStep()!=9 && UserGuideController.getInstance().GetCurIndex() != 1) || UserGuideController.getInstance ().GetStep () > 9 )
				{
					ChargeData data = ConfigManager.Instance.ChargeConfigClass.GetChargeData(1021);
					list.Add(data);
				}
			}
			else if(p == WindowsPack.super_gift)
			{
				if((UserGuideController.getInstance().GetStep()!=9 && UserGuideController.getInstance().GetCurIndex() != 1) || UserGuideController.getInstance ().GetStep () > 9)
				{
					ChargeData data = ConfigManager.Instance.ChargeConfigClass.GetChargeData(1010);
					list.Add(data);
				}
			}
			else if(p == WindowsPack.vip_1)
			{
				if((UserGuideController.getInstance().GetStep()!=9 && UserGuideController.getInstance().GetCurIndex() != 1) || UserGuideController.getInstance ().GetStep () > 9)
				{
					ChargeData data = ConfigManager.Instance.ChargeConfigClass.GetChargeData(3001);
					list.Add(data);
				}
			}
			else if(p == WindowsPack.xingJiaFeng_suit)
			{
				ChargeData data = ConfigManager.Instance.ChargeConfigClass.GetChargeData(1029);
				list.Add(data);
			}
			else if(p == WindowsPack.xingJiaLong_suit)
			{
				ChargeData data = ConfigManager.Instance.ChargeConfigClass.GetChargeData(1025);
				list.Add(data);
			}
			else if(p == WindowsPack.all)
			{
				// Picks one suit gift id at random. Random.Range with ints excludes the upper
				// bound, so every index in the list can come up.
				List<int> ids = ConfigManager.Instance.ChargeConfigClass.GetSuitGiftbagId();
				int index = Random.Range(0, ids.Count);
				ChargeData data = ConfigManager.Instance.ChargeConfigClass.GetChargeData(ids[index]);
				list.Add(data);
			}
		}
		
		
		if(list.Count == 0 || list == null)
		{
			return;
		}
		// Offers are handed on by event rather than opened here.
		IClientEventManager.ClientDispatcher.DispatchEvent("Event_PopupGift", list);
	}
}
