/*
 * Thin static wrappers over Unity's find, clone and destroy calls. Because Instantiate uses an
 * "as" cast, it returns null when the clone is not a GameObject.
 */
using UnityEngine;

public class GameObjectTool {
	public static GameObject Find(string path)
	{
		return GameObject.Find(path);
	}

	public static GameObject Instantiate(Object res)
	{
		return Object.Instantiate(res) as GameObject;
	}

	public static void Destroy(GameObject go)
	{
		Object.Destroy(go);
	}
}
