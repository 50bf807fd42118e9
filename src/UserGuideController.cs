using UnityEngine;

public class UserGuideController : IController {
	private UserGuideController()
	{
	}

	private static UserGuideController _self = null;
	public static UserGuideController getInstance()
	{
		if(_self == null){
			_self = new UserGuideController();
		}
		return _self;
	}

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
		return "force/ui/userguide/userguideui";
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
		UIUserGuide mUI = new UIUserGuide();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
	}

	public int GetStep()
	{
		throw new System.NotImplementedException();
	}

	public int GetCurIndex()
	{
		throw new System.NotImplementedException();
	}

	public bool CheckOver()
	{
		throw new System.NotImplementedException();
	}

	public void StartCheck()
	{
		throw new System.NotImplementedException();
	}

	public bool StartCheckFirstFight()
	{
		throw new System.NotImplementedException();
	}

	public void FirstFightStart()
	{
		throw new System.NotImplementedException();
	}

	public void SecondFightStart()
	{
		throw new System.NotImplementedException();
	}
}
