/*
 * Popup for the lab fight that shows the role's lab points, next round, time and count, and wires
 * its close, fight and lab buttons. Fight closes this popup before calling GetFightStart on
 * CarbonLabelController. The lab button opens the Force.GuardLabController UI. Destroy clears all
 * three handlers and finds the lab button again by path, since no field keeps it.
 */
using UnityEngine;

namespace SDK.Lib
{
    public class UICarbonLabel : UIBase
    {
        private GameObject mClose;
        private GameObject mFight;

        public override void OnInit()
        {
            base.OnInit();
            RoleObject role = ServiceManager.ServiceScene.GetMainRole();
            transform.FindChild("content/CC/LabelPoint").GetComponent<UILabel>().text = role.GetLabPoint().ToString();
            // The localized text for guidelab_nextroundhint is used as a format string that
            // receives the round as {0}; if the key is missing, GetText returns the key itself and
            // Format passes it through unchanged.
            transform.FindChild("content/CC/LabelRound").GetComponent<UILabel>().text = string.Format(TextItemManager.getInstance().GetText("guidelab_nextroundhint"), role.GetLabRound());
            transform.FindChild("content/CC/LabelTime").GetComponent<UILabel>().text = IHelp.GetRankTime(role.GetLabTime());
            transform.FindChild("content/CC/LabelCount").GetComponent<UILabel>().text = role.GetLabCount().ToString();
            mClose = transform.FindChild("content/CC/btnclose").gameObject;
            mFight = transform.FindChild("content/CC/btnfight").gameObject;
            UIEventListener.Get(mClose).onClick = OnClickClose;
            UIEventListener.Get(mFight).onClick = OnClickFight;
            UIEventListener.Get(transform.FindChild("content/CC/btnlab").gameObject).onClick = OnClickLab;
        }

        private void OnClickLab(GameObject go)
        {
            Force.GuardLabController.getInstance().InitUI();
        }

        private void OnClickClose(GameObject go)
        {
            UIManager.CloseUI("force/ui/gamelevelui/gamelabelui");
        }

        private void OnClickFight(GameObject go)
        {
            UIManager.CloseUI("force/ui/gamelevelui/gamelabelui");
            CarbonLabelController.getInstance().GetFightStart();
        }

        public override void Destroy()
        {
            base.Destroy();
            UIEventListener.Get(mClose).onClick = null;
            UIEventListener.Get(mFight).onClick = null;
            UIEventListener.Get(transform.FindChild("content/CC/btnlab").gameObject).onClick = null;
        }
    }
}
