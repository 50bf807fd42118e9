/*
 * Small result screen showing the pass count and time held by IntegralRankController, with the
 * time formatted by IHelp.GetRankTime. The rank data must be set on the controller before the
 * screen opens, because OnInit reads it straight away.
 */
using UnityEngine;

namespace Force{
public class UIIntegralRank : UIBase {
	private GameObject mClose;

	public override void OnInit()
	{
		base.OnInit();
		rankpassnumtime rank = IntegralRankController.getInstance().GetRamkData();
		transform.FindChild("content/CC/passnum").GetComponent<UILabel>().text = rank.passnum + "";
		transform.FindChild("content/CC/time").GetComponent<UILabel>().text = IHelp.GetRankTime(rank.time);
		mClose = transform.FindChild("content/CC/btnclose").gameObject;
		UIEventListener.Get(mClose).onClick = OnClickClose;
	}

	private void OnClickClose(GameObject go)
	{
		UIManager.CloseUI("force/ui/integralrank/integralrank");
	}

	public override void Destroy()
	{
		base.Destroy();
		UIEventListener.Get(mClose).onClick = null;
	}
}
}
