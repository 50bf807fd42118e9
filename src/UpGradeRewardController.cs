/*
 * Singleton controller for the upgrade reward popup. It gives IController the popup's anchor, pop
 * style and prefab path, and builds a UIUpGradeReward only when none exists. It also holds the
 * UpGradeEventData handed in by SetUpGradeEvent.
 */
using UnityEngine;

public class UpGradeRewardController : IController {
	private UpGradeRewardController()
	{
	}

	private static UpGradeRewardController _self = null;
	public static UpGradeRewardController getInstance()
	{
		if(_self == null){
			_self = new UpGradeRewardController();
		}
		return _self;
	}

	private UIUpGradeReward mUI;
	private UpGradeEventData mUpGradeEvent;

	public override int GetAnchor ()
	{
		return 4;
	}

	public override bool GetPop ()
	{
		return true;
	}

	public override int GetPopEffect ()
	{
		return 1;
	}

	public override Vector3 GetOffset ()
	{
		return Vector3.zero;
	}

	public override string GetUIPath ()
	{
		return "force/ui/growupui/upgradereward";
	}

	public void InitUI()
	{
		// A call while the window exists does nothing, so only one window is built.
		if (GetUIInited == true) {
			return;
		}
		mUI = new UIUpGradeReward();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		// Only the window reference is dropped; the stored event data is kept.
		mUI = null;
	}

	public void SetUpGradeEvent(UpGradeEventData data)
	{
		mUpGradeEvent = data;
	}

	public UpGradeEventData GetUpGradeEvent()
	{
		return mUpGradeEvent;
	}

	public void CloseRewardUI()
	{
		UIManager.CloseUI (GetUIPath ());
	}
}
