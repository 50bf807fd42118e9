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

	// The guide's steps in order: 0 and 1 are the two guided first fights, each later step waits
	// for the screen it names to be opened (index 1) and closed again.
	private static readonly int[] STEPS = { 0, 1, 2, 8, 9, 10, 11 };
	private static readonly string[] PATHS = { "", "", "force/ui/teamfrmation/teamfomationui", "force/ui/lotteryui/lotteryui", "force/ui/chargeui/onlineawardui", "force/ui/gamelevelui/gamelevelsui" };
	public const int STEP_OVER = 11;
	private bool mInFight;

	public int GetStep()
	{
		return ServiceManager.ServiceScene.GetMainRole().GetGuideStep();
	}

	public int GetCurIndex()
	{
		return ServiceManager.ServiceScene.GetMainRole().GetGuideIndex();
	}

	public bool CheckOver()
	{
		return GetStep() >= STEP_OVER;
	}

	public string GetStepPath()
	{
		return PATHS[System.Array.IndexOf(STEPS, GetStep())];
	}

	public void SetIndex(int index)
	{
		ServiceManager.ServiceScene.GetMainRole().SetGuideIndex(index);
	}

	public void NextStep()
	{
		ServiceManager.ServiceScene.GetMainRole().SetGuideStep(STEPS[System.Array.IndexOf(STEPS, GetStep()) + 1]);
		SetIndex(0);
	}

	// At the start, after a fight and on entering the main city: a guided fight that ended moves
	// the guide on, and the guide's screen shows while the guide is not over.
	public void StartCheck()
	{
		if (mInFight && GetStep() < 2) {
			NextStep();
		}
		Show();
	}

	private void Show()
	{
		if (CheckOver()) {
			UIManager.CloseUI(GetUIPath());
		} else if (GetUIInited) {
			UIManager.GetUI(GetUIPath()).UIFresh(null);
		} else {
			InitUI();
		}
	}

	public bool StartCheckFirstFight()
	{
		return mInFight;
	}

	// The guided fights bring the section's waves; the first one opens with the attack button only.
	public void FirstFightStart()
	{
		mInFight = true;
		FightHeroController.getInstance().FirstAttackShow();
		FightManager.GetInstance().TakeNextWave();
	}

	public void SecondFightStart()
	{
		mInFight = true;
		FightManager.GetInstance().TakeNextWave();
	}

	// The guide's button: the next guided fight, fought by the default hero of a new player, or the
	// main city once they are done.
	public void Go()
	{
		mInFight = false;
		if (GetStep() < 2) {
			RoleObject role = ServiceManager.ServiceScene.GetMainRole();
			if (role.GetMainHeroNpc() == null) {
				role.SetHeroFormationOn(ServiceManager.AddNPC(3000015), 1);
			}
			FightManager.GetInstance().SetCarbon(0, 1, GetStep() + 1);
			SwitchLevel.LoadLevel(ConfigManager.Instance.MissionConfigClass.GetSubMissionData(1, GetStep() + 1).map);
		} else {
			SwitchLevel.LoadLevel("Main");
		}
	}

	public void Skip()
	{
		while (GetStep() < 2) {
			NextStep();
		}
		Go();
	}
}
