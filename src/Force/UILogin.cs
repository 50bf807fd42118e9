using UnityEngine;

namespace Force{
public class UILogin : UIBase {
	private GameObject mBtnStart;

	public override void OnInit()
	{
		base.OnInit();
		mBtnStart = transform.FindChild("content/CC/content/btnstart").gameObject;
		UIEventListener.Get(mBtnStart).onClick = OnClickStart;
	}

	// A player without a name first takes one on the name screen; then the game is entered.
	private void OnClickStart(GameObject go)
	{
		if (ServiceManager.ServiceScene.GetMainRole().GetName() == string.Empty) {
			IClientEventManager.ClientDispatcher.AddEventListener("Event_ChangeName", OnChangeName);
			UIManager.OpenUI(UIDefine.UI_RandomName, new UIRandomName(), true, Vector3.zero, 0);
			return;
		}
		Enter();
	}

	private void OnChangeName(object obj)
	{
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_ChangeName", OnChangeName);
		Enter();
	}

	// The guided first fights come before the main city.
	private void Enter()
	{
		UIManager.CloseUI(LoginController.getInstance().GetUIPath());
		if (UserGuideController.getInstance().GetStep() < 2) {
			UserGuideController.getInstance().StartCheck();
		} else {
			SwitchLevel.LoadLevel("Main");
		}
	}

	public override void Destroy()
	{
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_ChangeName", OnChangeName);
		UIEventListener.Get(mBtnStart).onClick = null;
		base.Destroy();
	}
}
}
