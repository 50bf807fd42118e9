using UnityEngine;

public class TeamRolePose : MonoBehaviour {
	public bool GetPlayPosing()
	{
		throw new System.NotImplementedException();
	}

	public void PlayPose()
	{
		throw new System.NotImplementedException();
	}
}
