/*
 * Decides whether a gift popup shows and which charge offer it shows. InitUI first rejects early
 * guide steps, hours outside the configured windows, and cases where the config flag for the
 * current num type disables it. It then either opens for a single prop or takes the head of the
 * queued offer list, skipping offers the player has already bought up to their limit. The hour
 * windows come from a config code that is turned into a string once, when the singleton is first
 * created.
 */
using UnityEngine;
using System.Collections.Generic;
using Force;

public class GiftPopupController : IController
{
	private static GiftPopupController _self;
	private ChargeData data;
	private bool addProp;
	private ItemsData prop;
	private List<ChargeData> ShowGiftList; 
	public static GiftPopupController getInstance()
	{
		if(_self == null)
		{
			_self = new GiftPopupController();
			// An unmatched config value reads as code 0, the whole day.
			GetTime();
		}
		return _self;
	}
	
	public override int GetAnchor ()
	{
		return UIGameInfo.ANCHOR_CENTER;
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
		return "force/ui/giftpopup/giftpopup";
	}
	
	public override int GetPopEffect ()
	{
		return UIPopEffect.Nothing;
	}
	
	public override void DestroyUI ()
	{
		base.DestroyUI ();
		
	}
	
	public void SetData(ChargeData data)
	{
		this.data = data;
	}
	
	public ChargeData GetData()
	{
		return data;
	}
	
	public void SetAddProp(bool bo)
	{
		addProp = bo;
	}
	
	public bool GetAddProp()
	{
		return addProp;
	}
	
	public void SetProp(ItemsData item)
	{
		prop = item;
	}
	
	public ItemsData GetProp()
	{
		return prop;
	}
	
	public void InitUI()
	{
		// Guide steps up to 4, and steps 6 and 7, never show the popup.
		if(UserGuideController.getInstance().GetStep() <= 4)
		{
			return;
		}
		if(UserGuideController.getInstance().GetStep() == 6)
		{
			return;
		}
		if(UserGuideController.getInstance().GetStep() == 7)
		{
			return;
		}
		if(GetUIInited == true)
		{
			return;
		}
		if(IsPopupTime() == false)
		{
			return;
		}
		// The num type value picks which of three config flags can turn the popup off; a value
		// outside "0" to "2" skips this check.
		if(DXIGame.GetNumType() == "0")
		{
			if(GameConfig.GetOpValid1() == "1")
			{
				return;
			}
		}
		else if(DXIGame.GetNumType() == "1")
		{
			if(GameConfig.GetOpValid2() == "1")
			{
				return;
			}
		}
		else if(DXIGame.GetNumType() == "2")
		{
			if(GameConfig.GetOpValid3() == "1")
			{
				return;
			}
		}
		
		// A prop popup opens without touching the offer queue.
		if(addProp == true)
		{
			UIGiftPopup mUI= new UIGiftPopup();
			base.InitUI(mUI);
		}
		else
		{
			if(ShowGiftList == null || ShowGiftList.Count == 0)
			{
				return;
			}
			if(ShowGiftList[0].id == 3001 || ShowGiftList[0].id == 1025 || 
				ShowGiftList[0].id == 1029 || ShowGiftList[0].id == 1010)
			{
				// The number of entries equal to "1010" is compared with that offer's configured
				// purchase limit.
				List<string> buyids = ServiceManager.ServiceScene.GetMainRole().GetAstrictshops();
				int boughtCount = 0;
				if(ShowGiftList[0].id == 1010)
				{
					for(int i = 0; i<buyids.Count; i++)
					{
						if(buyids[i] == "1010"){
							boughtCount++;
						}
					}
					if(boughtCount == ConfigManager.Instance.ChargeShopConfigClass.GetChargeShopData(1010).Ipurchnum)
					{
						// At the limit the offer is dropped and InitUI runs again on the next
						// head; the recursion ends when the list is empty.
						ShowGiftList.RemoveAt(0);
						InitUI();
					}
					else
					{
						SetData (ShowGiftList[0]);
						ShowGiftList.RemoveAt(0);
						UIGiftPopup mUI= new UIGiftPopup();
						base.InitUI(mUI);
					}
				}
				else if(buyids.Contains(ShowGiftList[0].id.ToString()) == true)
				{
					ShowGiftList.RemoveAt(0);
					InitUI();
				}
				else
				{
					SetData (ShowGiftList[0]);
					ShowGiftList.RemoveAt(0);
					UIGiftPopup mUI= new UIGiftPopup();
					base.InitUI(mUI);
				}
			}
			else
			{
				SetData (ShowGiftList[0]);
				ShowGiftList.RemoveAt(0);
				UIGiftPopup mUI= new UIGiftPopup();
				base.InitUI(mUI);
			}
		}
	}
	
	public void SetShowGiftList(List<ChargeData> list)
	{
		// Stores the caller's list itself, so the RemoveAt calls in InitUI shrink that same list.
		ShowGiftList = list;
	}
	
	private static string popupTime = null;
	
	private static void GetTime()
	{
		string time = GameConfig.GetWindowTime();
		switch(time)
		{
		case "0":
			popupTime = "0-24";
			break;
		case "1":
			popupTime = "0-8";
			break;
		case "2":
			popupTime = "12-14";
			break;
		case "3":
			popupTime = "18-20";
			break;
		case "4":
			popupTime = "20-24";
			break;
		case "5":
			popupTime = "0-8/12-14";
			break;
		case "6":
			popupTime = "12-14/18-24";
			break;
		case "7":
			popupTime = "0-8/12-14/18-24";
			break;
		default:
			popupTime = "0-24";
			break;
		}
	}
	
	private bool IsPopupTime()
	{
		// Each window is start-end in hours, with the end excluded. For "12-14/18-24", hours 13
		// and 19 match and hour 14 does not.
		int hour = System.DateTime.Now.Hour;
		string[] windows = popupTime.Split('/');
		for(int i = 0; i<windows.Length; i++)
		{
			string[] bounds = windows[i].Split('-');
			if(hour >= int.Parse(bounds[0]) && hour < int.Parse(bounds[1]))
			{
				return true;
			}
		}
		return false;
	}
}
