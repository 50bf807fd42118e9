using UnityEngine;
using System.Collections.Generic;

public class MainCityController : IController {
	private MainCityController()
	{
	}

	private static MainCityController _self = null;
	public static MainCityController getInstance()
	{
		if(_self == null){
			_self = new MainCityController();
		}
		return _self;
	}

	public static bool isfirstToMain = true;
	public VoidDelegate VoidDelegateLotterRed;
	public VoidDelegate VoidDelegateFormationRed;
	private GameObject mLotterRed;
	private GameObject mFormationRed;
	private int mIndex;

	public override int GetAnchor ()
	{
		return 4;
	}

	public override bool GetPop ()
	{
		return false;
	}

	public override Vector3 GetOffset ()
	{
		return Vector3.zero;
	}

	public override string GetUIPath ()
	{
		return "force/ui/maincity/uimaincity";
	}

	public override int GetPopEffect ()
	{
		return 0;
	}

	public void InitUI()
	{
		if (GetUIInited == true) {
			return;
		}
		UIMainCity mUI = new UIMainCity();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
	}

	public void SetRedGame(GameObject go)
	{
		mLotterRed = go;
	}

	public void SetTeamformationRedGame(GameObject go)
	{
		mFormationRed = go;
	}

	public GameObject GetTeamformationRed()
	{
		return mFormationRed;
	}

	public void SetIndex(int index)
	{
		mIndex = index;
	}

	public Dictionary<int, GameObject> GetHeros()
	{
		throw new System.NotImplementedException();
	}

	public void ShowModel()
	{
		throw new System.NotImplementedException();
	}

	public void UnLoad()
	{
		throw new System.NotImplementedException();
	}
}
