/*
 * Forwards a message to Unity's Debug.Log through one static entry point.
 */
using UnityEngine;

public class DebugTool {
	public static void Log(string msg)
	{
		Debug.Log(msg);
	}
}
