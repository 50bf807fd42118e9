/*
 * Guide window driven by UserGuideController, which keeps the step and index on the main role.
 * UIFresh picks the text and buttons for them. Update, for steps from 2 on and outside a guided
 * fight, watches whether the step's screen is open. It moves index 0 to 1 when the screen opens,
 * and on to the next step when it closes. OK and Skip hand off to the controller.
 */
using UnityEngine;

public class UIUserGuide : UIBase {
	private UILabel mLabel;
	private GameObject mBtnOk;
	private UILabel mBtnOkLabel;
	private GameObject mBtnSkip;

	public override void OnInit()
	{
		base.OnInit();
		mLabel = transform.FindChild("content/CC/content/Label").GetComponent<UILabel>();
		mBtnOk = transform.FindChild("content/CC/content/btnok").gameObject;
		mBtnOkLabel = transform.FindChild("content/CC/content/btnok/Label").GetComponent<UILabel>();
		mBtnSkip = transform.FindChild("content/CC/content/btnskip").gameObject;
		transform.FindChild("content/CC/content/btnskip/Label").GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("guide_skip");
		UIEventListener.Get(mBtnOk).onClick = OnClickOk;
		UIEventListener.Get(mBtnSkip).onClick = OnClickSkip;
		UIFresh(null);
	}

	// Steps 0 and 1 offer the guided fight or a skip; after the fights the button leads to the main
	// city; in the main city the text names what to open next.
	public override void UIFresh(object args)
	{
		UserGuideController guide = UserGuideController.getInstance();
		int step = guide.GetStep();
		bool fight = guide.StartCheckFirstFight();
		// For example, step 8 with index 1 reads guide_8_1, while step 1 always reads guide_1_0.
		mLabel.text = TextItemManager.getInstance().GetText("guide_" + step + "_" + (step < 2 ? 0 : guide.GetCurIndex()));
		mBtnOk.SetActive(step < 2 || fight);
		mBtnOkLabel.text = TextItemManager.getInstance().GetText(step < 2 ? "guide_fight" : "guide_main");
		mBtnSkip.SetActive(step < 2);
	}

	public override void Update()
	{
		UserGuideController guide = UserGuideController.getInstance();
		if (guide.GetStep() < 2 || guide.CheckOver() || guide.StartCheckFirstFight()) {
			return;
		}
		// Index 0 waits for the screen to open and index 1 for it to close; after the close,
		// StartCheck refreshes or closes this window.
		bool open = UIManager.GetUI(guide.GetStepPath()) != null;
		if (guide.GetCurIndex() == 0 && open) {
			guide.SetIndex(1);
			UIFresh(null);
		} else if (guide.GetCurIndex() == 1 && !open) {
			guide.NextStep();
			guide.StartCheck();
		}
	}

	private void OnClickOk(GameObject go)
	{
		UserGuideController.getInstance().Go();
	}

	private void OnClickSkip(GameObject go)
	{
		UserGuideController.getInstance().Skip();
	}

	public override void Destroy()
	{
		UIEventListener.Get(mBtnOk).onClick = null;
		UIEventListener.Get(mBtnSkip).onClick = null;
		base.Destroy();
	}
}
