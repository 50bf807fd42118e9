/*
 * A second gift popup singleton that opens only when the head of its offer list has one of three
 * ids. The head is copied into data for the screen but stays in the list.
 */
using UnityEngine;
using System.Collections.Generic;
using Force;

public class GiftPopupControllerl2 : IController
{
	private static GiftPopupControllerl2 _self;
	private ChargeData data;
	private List<ChargeData> ShowGiftList; 
	public static GiftPopupControllerl2 getInstance()
	{
		if(_self == null)
		{
			_self = new GiftPopupControllerl2();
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
		return "force/ui/giftpopup/giftpopupl2";
	}
	
	public override int GetPopEffect ()
	{
		return UIPopEffect.Nothing;
	}
	
	public override void DestroyUI ()
	{
		base.DestroyUI ();
		
	}
	
	private static string popupTime = null;
	
	public void InitUI()
	{
		if(GetUIInited == true)
		{
			return;
		}
		if(ShowGiftList == null || ShowGiftList.Count == 0)
		{
			return;
		}
		// Any other head id leaves the screen closed and the list unchanged, so later calls see
		// the same head.
		if(ShowGiftList[0].id == 1020 || ShowGiftList[0].id == 1021 || ShowGiftList[0].id == 1012)
		{
			SetData (ShowGiftList[0]);
			UIGiftPopupl2 mUI= new UIGiftPopupl2();
			base.InitUI(mUI);
		}
	}
	
	public void SetData(ChargeData data)
	{
		this.data = data;
	}
	
	public ChargeData GetData()
	{
		return data;
	}
	
	public void SetShowGiftList(List<ChargeData> list)
	{
		// Keeps a reference to the caller's list rather than a copy.
		ShowGiftList = list;
	}
}
