/*
 * Shows the detail popup for one mission section picked on the chapter map, and wires its close,
 * fight and team buttons. OnInit reads the chapter type, the clicked chapter and section, and the
 * star count from the CarbonMissionController singleton. Those values must be set through
 * SetClickCarbonInfo before this UI is built. OnInit then looks the section up in that type's
 * mission table and fills in its name, gold drop, fight time and stars. Fight closes this popup
 * and the chapter map, then calls GetInCarbon on the controller. Team opens the formation UI with
 * type 2, and Destroy clears the three handlers set in OnInit.
 */
using UnityEngine;
using SDK.Lib;

namespace SDK.Common
{
    public class UICarbonMission : UIBase
    {
        private GameObject mClose;
        private GameObject mFight;
        private GameObject mTeam;

        public override void OnInit()
        {
            base.OnInit();
            CarbonMissionController controller = CarbonMissionController.getInstance();
            MissionConfigClass table = ConfigManager.Instance.GetMissionTable(controller.GetChpaterType());
            SubMissionData data = table.GetSubMissionData(controller.GetClickedChapter(), controller.GetClickedSection());
            transform.FindChild("content/CC/LabelName").GetComponent<UILabel>().text = data.name;
            transform.FindChild("content/CC/LabelCoin").GetComponent<UILabel>().text = data.drop_gold.ToString();
            transform.FindChild("content/CC/LabelTime").GetComponent<UILabel>().text = IHelp.GetTimeFormal(data.fight_time);
            // Stars 1 to 3 stay lit while the section's star count is at least their index, so 2
            // stars shows star1 and star2 and hides star3.
            for (int i = 1; i < 4; i++)
            {
                transform.FindChild("content/CC/stars/star" + i).gameObject.SetActive(controller.GetStarNumsSection() >= i);
            }
            mClose = transform.FindChild("content/CC/btnclose").gameObject;
            mFight = transform.FindChild("content/CC/btnfight").gameObject;
            mTeam = transform.FindChild("content/CC/btnteam").gameObject;
            UIEventListener.Get(mClose).onClick = OnClickClose;
            UIEventListener.Get(mFight).onClick = OnClickFight;
            UIEventListener.Get(mTeam).onClick = OnClickTeam;
        }

        private void OnClickClose(GameObject go)
        {
            UIManager.CloseUI("force/ui/gamelevelui/missiondetailsui");
        }

        private void OnClickFight(GameObject go)
        {
            UIManager.CloseUI("force/ui/gamelevelui/missiondetailsui");
            UIManager.CloseUI("force/ui/gamelevelui/gamelevelsui");
            CarbonMissionController.getInstance().GetInCarbon();
        }

        private void OnClickTeam(GameObject go)
        {
            TeamFormationController.getInstance().SetType(2);
            TeamFormationController.getInstance().InitUI();
        }

        public override void Destroy()
        {
            base.Destroy();
            UIEventListener.Get(mClose).onClick = null;
            UIEventListener.Get(mFight).onClick = null;
            UIEventListener.Get(mTeam).onClick = null;
        }
    }
}
