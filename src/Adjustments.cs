/*
 * Settings panel with three on/off switches stored in PlayerPrefs. OnInit finds each switch under
 * content/CC by its key name, hooks its click and draws its state. A click flips the stored value,
 * lets IHelp.SetSettings apply it, then redraws the switch. The about button opens the
 * GuanyuController UI, and close shuts this panel by its resource path; Destroy clears every
 * handler OnInit set.
 */
using UnityEngine;

public class Adjustments : UIBase {
	// PlayerPrefs keys that IHelp.SetSettings reads, with the value each has when on.
	private static readonly string[] KEYS = { "game_sound", "game_music", "game_effect" };
	/// <summary>
	/// An unset key reads as its on value, so each switch starts on, and off is stored as 0.
	/// </summary>
	private static readonly int[] ONS = { 1, 1, 3 };

	private GameObject[] mSwitches = new GameObject[3];
	private GameObject mAbout;
	private GameObject mClose;

	public override void OnInit()
	{
		base.OnInit();
		for (int i = 0; i < KEYS.Length; i++) {
			mSwitches[i] = transform.FindChild("content/CC/" + KEYS[i]).gameObject;
			UIEventListener.Get(mSwitches[i]).onClick = OnClickSwitch;
			ShowSwitch(i);
		}
		mAbout = transform.FindChild("content/CC/btnabout").gameObject;
		mClose = transform.FindChild("content/CC/btnclose").gameObject;
		UIEventListener.Get(mAbout).onClick = OnClickAbout;
		UIEventListener.Get(mClose).onClick = OnClickClose;
	}

	private void ShowSwitch(int i)
	{
		bool on = PlayerPrefs.GetInt(KEYS[i], ONS[i]) != 0;
		mSwitches[i].transform.FindChild("on").gameObject.SetActive(on);
		mSwitches[i].transform.FindChild("off").gameObject.SetActive(!on);
	}

	private void OnClickSwitch(GameObject go)
	{
		int i = System.Array.IndexOf(mSwitches, go);
		// Example: game_effect unset reads 3, which is nonzero, so a click stores 0; the next
		// click reads 0 and stores 3 again.
		PlayerPrefs.SetInt(KEYS[i], PlayerPrefs.GetInt(KEYS[i], ONS[i]) != 0 ? 0 : ONS[i]);
		IHelp.SetSettings();
		ShowSwitch(i);
	}

	private void OnClickAbout(GameObject go)
	{
		GuanyuController.getInstance().InitUI();
	}

	private void OnClickClose(GameObject go)
	{
		UIManager.CloseUI("force/ui/adjustmentsui/adjustmentsui");
	}

	public override void Destroy()
	{
		base.Destroy();
		foreach (GameObject go in mSwitches) {
			UIEventListener.Get(go).onClick = null;
		}
		UIEventListener.Get(mAbout).onClick = null;
		UIEventListener.Get(mClose).onClick = null;
	}
}
