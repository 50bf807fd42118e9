/*
 * Caches loaded resources by path and loads queued lists of paths, one path per Update call. Tasks
 * run in order. When the first task's last path is loaded, the task is removed and its callback
 * receives the done event name, or, without a callback, that event is dispatched. Prepare runs
 * onPrepared on the next Update, before any loading, and queues the progress bar UI with onLoaded
 * as its callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class IResManager {
	private class ResTask {
		public List<string> paths;
		public string doneEvent;
		public int loaded;
		public StringDelegate callback;
	}

	private static IResManager _self;
	public static IResManager Instance {
		get {
			if (_self == null) {
				_self = new IResManager();
			}
			return _self;
		}
	}

	private Dictionary<string, Object> mRes = new Dictionary<string, Object>();
	private List<ResTask> mTasks = new List<ResTask>();
	private VoidDelegate mOnPrepared;

	public void Prepare(VoidDelegate onPrepared, StringDelegate onLoaded)
	{
		mOnPrepared = onPrepared;
		AddResTask(new List<string> { "force/ui/progressbarui/progressbarui" }, "Event_AssetsLoadComplete");
		mTasks[mTasks.Count - 1].callback = onLoaded;
	}

	public Object GetRes(string path, string abName)
	{
		Object res;
		// A missing or null cache entry is loaded again, and paths under force/sound/ load as
		// AudioClip.
		if (!mRes.TryGetValue(path, out res) || res == null) {
			res = Resources.Load(path, path.StartsWith("force/sound/") ? typeof(AudioClip) : typeof(Object));
			mRes[path] = res;
		}
		return res;
	}

	public void AddResTask(List<string> paths, string doneEvent)
	{
		ResTask task = new ResTask();
		task.paths = new List<string>(paths);
		task.doneEvent = doneEvent;
		mTasks.Add(task);
	}

	public float GetProgress()
	{
		int total = 0;
		int loaded = 0;
		foreach (ResTask task in mTasks) {
			total += task.paths.Count;
			loaded += task.loaded;
		}
		// Progress counts only tasks still queued, and no tasks counts as done. Example: 3 of 4
		// paths loaded gives 0.75.
		return total == 0 ? 1f : (float)loaded / total;
	}

	public void UnLoadRes(List<string> paths)
	{
		foreach (string path in paths) {
			mRes.Remove(path);
		}
	}

	public void Update()
	{
		if (mOnPrepared != null) {
			VoidDelegate prepared = mOnPrepared;
			mOnPrepared = null;
			prepared();
			return;
		}
		if (mTasks.Count == 0) {
			return;
		}
		ResTask task = mTasks[0];
		if (task.loaded < task.paths.Count) {
			string path = task.paths[task.loaded];
			GetRes(path, ComTool.GetABNameByPath(path));
			task.loaded++;
			return;
		}
		mTasks.RemoveAt(0);
		if (task.callback != null) {
			task.callback(task.doneEvent);
		} else {
			IClientEventManager.ClientDispatcher.DispatchEvent(task.doneEvent, null);
		}
	}
}
