/*
 * Spins an assigned model around its local y axis at 30 degrees per second, doing nothing until
 * SetModel is called.
 */
using UnityEngine;

public class EnemyRound : MonoBehaviour {
	private Transform mModel;
	private float mSpeed = 30;

	public void SetModel(Transform model)
	{
		mModel = model;
	}

	void Update()
	{
		if(mModel != null){
			mModel.localEulerAngles += new Vector3(0, mSpeed * Time.deltaTime, 0);
		}
	}
}
