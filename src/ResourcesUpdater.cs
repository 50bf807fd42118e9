/*
 * Component that reports resource update state through two events. CheckUpdater reports whether
 * fewer files are done than the total, and StartUpdate sets the done counters to the totals at
 * once and then raises OnUpdatingEvent.
 */
using UnityEngine;

public class ResourcesUpdater : MonoBehaviour {
	public event System.Action<bool> CheckUpdateEvent;
	public event UpdateStateDelegate OnUpdatingEvent;

	public int UpdateTotalSize;
	public int UpdateTotalNumber;
	public int UpdatedSize;
	public int UpdatedNumber;
	private string mResServerUrl;

	public void SetResServerUrl(string url)
	{
		mResServerUrl = url;
	}

	public void CheckUpdater()
	{
		if (CheckUpdateEvent != null) {
			CheckUpdateEvent(UpdatedNumber < UpdateTotalNumber);
		}
	}

	public void StartUpdate()
	{
		UpdatedSize = UpdateTotalSize;
		UpdatedNumber = UpdateTotalNumber;
		if (OnUpdatingEvent != null) {
			OnUpdatingEvent();
		}
	}
}
