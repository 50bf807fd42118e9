// The game's calls into the device. PlayMovie is a stand-in for the device's movie player (the
// super skill's clip): there is no player here, so it only logs the movie's name.
using UnityEngine;

public class CSharpInterface {
	public static CNetLink mCNetLink = new CNetLink();

	public static void PlayMovie(string name)
	{
		Debug.Log("PlayMovie " + name);
	}
}
