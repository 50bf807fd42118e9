/*
 * Singleton that parks GameObjects. AddPool deactivates each object and keeps it once, and Destroy
 * destroys every parked object still alive and then empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool {
	private static ObjectPool _self;
	public static ObjectPool Instance {
		get {
			if (_self == null) {
				_self = new ObjectPool();
			}
			return _self;
		}
	}

	private List<GameObject> mPool = new List<GameObject>();

	public void AddPool(GameObject go)
	{
		go.SetActive(false);
		if (!mPool.Contains(go)) {
			mPool.Add(go);
		}
	}

	public void Destroy()
	{
		foreach (GameObject go in mPool) {
			if (go != null) {
				Object.Destroy(go);
			}
		}
		mPool.Clear();
	}
}
