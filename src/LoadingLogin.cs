/*
 * The login loading step. Init applies settings and queues the login UI with a done event. The
 * listener removes itself and sets LoadComplete, and Destroy removes it too in case loading never
 * finished.
 */
using System.Collections.Generic;

public class LoadingLogin : ILoadingBase {
	public override void Init()
	{
		base.Init();
		IHelp.SetSettings();
		IClientEventManager.ClientDispatcher.AddEventListener("Event_LoginPreLoadComplete", OnPreLoadComplete);
		IResManager.Instance.AddResTask(new List<string> { "force/ui/loginui/loginui" }, "Event_LoginPreLoadComplete");
	}

	private void OnPreLoadComplete(object obj)
	{
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_LoginPreLoadComplete", OnPreLoadComplete);
		LoadComplete = true;
	}

	public override void Destroy()
	{
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_LoginPreLoadComplete", OnPreLoadComplete);
		base.Destroy();
	}
}
