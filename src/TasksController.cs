/*
 * Singleton IController for the tasks popup, opened through InitUi.
 */
using UnityEngine;

public class TasksController : IController {
	private TasksController()
	{
	}

	private static TasksController _self = null;
	public static TasksController getInstance()
	{
		if(_self == null){
			_self = new TasksController();
		}
		return _self;
	}

	private UITasks mUI;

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
		return 0;
	}

	public override Vector3 GetOffset ()
	{
		return Vector3.zero;
	}

	public override string GetUIPath ()
	{
		return "force/ui/tasksui/tasksui";
	}

	public void InitUi()
	{
		// Returns early while the popup is up, so no second UITasks is made.
		if (GetUIInited == true) {
			return;
		}
		mUI = new UITasks();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
	}
}
