/*
 * Floating hint labels, each expiring after a few seconds. The screen closes itself once none
 * remain, so hints must be added before the first Update after opening.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMsgHint : UIBase {
	private Transform mContent;
	private List<GameObject> mHints = new List<GameObject>();
	private List<float> mTimes = new List<float>();
	private int mIndex;

	public override void OnInit()
	{
		base.OnInit();
		mContent = transform.FindChild("content/CC");
	}

	public void AddHint(string kind, string text, string add)
	{
		GameObject go = new GameObject(kind + mIndex++);
		go.transform.parent = mContent;
		// Each hint sits 50 above the hints still shown: with two live, the next goes at y = 100.
		go.transform.localPosition = new Vector3(0, 50 * mHints.Count, 0);
		go.transform.localScale = Vector3.one;
		go.AddComponent<UILabel>().text = text;
		if (add != null) {
			GameObject addGo = new GameObject("add");
			addGo.transform.parent = go.transform;
			addGo.transform.localPosition = new Vector3(120, 0, 0);
			addGo.transform.localScale = Vector3.one;
			addGo.AddComponent<UILabel>().text = add;
		}
		mHints.Add(go);
		// A bighint lasts 3 seconds, and any other kind lasts 2.
		mTimes.Add(kind == "bighint" ? 3f : 2f);
	}

	public override void Update()
	{
		// Counting down from the end keeps RemoveAt from skipping entries.
		for (int i = mHints.Count - 1; i >= 0; i--) {
			mTimes[i] -= Time.deltaTime;
			if (mTimes[i] <= 0f) {
				GameObjectTool.Destroy(mHints[i]);
				mHints.RemoveAt(i);
				mTimes.RemoveAt(i);
			}
		}
		if (mHints.Count == 0) {
			UIManager.CloseUI(UIPath);
		}
	}

	public override void Destroy()
	{
		base.Destroy();
		mHints.Clear();
		mTimes.Clear();
		mContent = null;
	}
}
