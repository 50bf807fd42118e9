/*
 * Tracks one star against a countdown passed to GetTime. State 0 moves to 1 once time is at or
 * below the danger threshold, which enables the star's tween. State 1 moves to -1 at the over
 * threshold and hides the star. A single call advances at most one state, and Alive is false only
 * after hiding.
 */
using UnityEngine;

public class FightStar {

	private Transform mRoot;
	
	private int mOverTime;

	private int mDangerTime;
	
	private int state = 0;

	public static FightStar CreatStar(Transform _root ,int overtime, int dangertime)
	{
		return new FightStar(){ mRoot = _root, mOverTime = overtime, mDangerTime = dangertime};
	}

	public bool Alive()
	{
		return !(state == -1);
	}

	public void GetTime(int time)
	{
		if(state == 0)
		{
			if(time <= mDangerTime)
			{
				ShowEffct();
				state= 1;
			}
		}
		else if(state == 1)
		{
			if( time <= mOverTime)
			{
				HideStar();
				state = -1;
			}
		}
	}

	private void HideStar()
	{
		mRoot.gameObject.SetActive(false);
	}

	private void ShowEffct()
	{
		mRoot.GetComponent<UITweener>().enabled= true;
	}
	
}
