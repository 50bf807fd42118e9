/*
 * Tracks the main city preload. PreLoadRes clears the flag, listens for the done event and queues
 * the main city UI with IResManager. The listener removes itself and sets the flag that ResLoaded
 * reports.
 */
using System.Collections.Generic;

public class MainSceneManager {
	private static MainSceneManager _self;
	public static MainSceneManager GetInstance()
	{
		if (_self == null) {
			_self = new MainSceneManager();
		}
		return _self;
	}

	private bool mResLoaded;

	public void PreLoadRes()
	{
		mResLoaded = false;
		IClientEventManager.ClientDispatcher.AddEventListener("Event_MainPreLoadComplete", OnPreLoadComplete);
		IResManager.Instance.AddResTask(new List<string> { "force/ui/maincity/uimaincity" }, "Event_MainPreLoadComplete");
	}

	private void OnPreLoadComplete(object obj)
	{
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_MainPreLoadComplete", OnPreLoadComplete);
		mResLoaded = true;
	}

	public bool ResLoaded()
	{
		return mResLoaded;
	}
}
