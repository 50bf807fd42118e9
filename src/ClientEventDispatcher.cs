/*
 * Maps event names to lists of listeners; DispatchEvent calls each listener of a name with one
 * argument.
 */
using System.Collections.Generic;

public class ClientEventDispatcher {
	private Dictionary<string, List<ObjectDelegate>> mListeners = new Dictionary<string, List<ObjectDelegate>>();

	public void AddEventListener(string type, ObjectDelegate listener)
	{
		List<ObjectDelegate> list;
		if (!mListeners.TryGetValue(type, out list)) {
			list = new List<ObjectDelegate>();
			mListeners.Add(type, list);
		}
		// Adding the same listener twice keeps only one entry.
		if (!list.Contains(listener)) {
			list.Add(listener);
		}
	}

	public void RemoveEventListener(string type, ObjectDelegate listener)
	{
		List<ObjectDelegate> list;
		if (mListeners.TryGetValue(type, out list)) {
			list.Remove(listener);
		}
	}

	public void DispatchEvent(string type, object args)
	{
		List<ObjectDelegate> list;
		if (!mListeners.TryGetValue(type, out list)) {
			return;
		}
		// The loop runs over a snapshot: a listener removed by an earlier one in the same dispatch
		// is skipped, and one added during it waits for the next dispatch.
		foreach (ObjectDelegate listener in list.ToArray()) {
			if (list.Contains(listener)) {
				listener(args);
			}
		}
	}
}
