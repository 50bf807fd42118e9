/*
 * Read-only record screen. On init it fills four labels from the main role, shows the time through
 * IHelp.GetRankTime, and binds the close button, which closes the screen by its prefab path.
 * Destroy unbinds that button after the base teardown.
 */
using UnityEngine;

namespace Force{
	public class UIGuardLab : UIBase {
		private GameObject mClose;

		// The label mode's record: points, fights played and the best round with its time.
		public override void OnInit()
		{
			base.OnInit();
			RoleObject role = ServiceManager.ServiceScene.GetMainRole();
			transform.FindChild("content/CC/point").GetComponent<UILabel>().text = role.GetLabPoint() + string.Empty;
			transform.FindChild("content/CC/count").GetComponent<UILabel>().text = role.GetLabCount() + string.Empty;
			// The template comes from the text table under this key, and the role's round number
			// fills its first slot.
			transform.FindChild("content/CC/passnum").GetComponent<UILabel>().text = string.Format(TextItemManager.getInstance().GetText("guidelab_nextroundhint"), role.GetLabRound());
			transform.FindChild("content/CC/time").GetComponent<UILabel>().text = IHelp.GetRankTime(role.GetLabTime());
			mClose = transform.FindChild("content/CC/btnclose").gameObject;
			UIEventListener.Get(mClose).onClick = OnClickClose;
		}

		private void OnClickClose(GameObject go)
		{
			UIManager.CloseUI("force/ui/guardlabui/guardlabui");
		}

		public override void Destroy()
		{
			base.Destroy();
			UIEventListener.Get(mClose).onClick = null;
		}
	}
}
