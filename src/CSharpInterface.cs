using UnityEngine;

public class CSharpInterface {
	public static CNetLink mCNetLink = new CNetLink();

	public static void PlayMovie(string name)
	{
		Debug.Log("PlayMovie " + name);
	}
}
