/*
 * Singleton controller for the label-stage window. Besides the usual anchor, popup, offset and
 * path settings and a guarded InitUI, GetFightStart sets up the label fight, loads the map of
 * label mission 1 and, once the user guide step is past 10, uses one lab count of the main role.
 * Two event name constants are declared for the label point and count events.
 */
using UnityEngine;

using SDK.Lib;
namespace SDK.Lib
{
    public class CarbonLabelController : IController
    {
        public CarbonLabelController()
        {
        }

        private static CarbonLabelController _self = null;
        public static CarbonLabelController getInstance()
        {
            if (_self == null)
            {
                _self = new CarbonLabelController();
            }
            return _self;
        }
        public const string Event_GetLabPoint = "Event_GetLabPoint";
        public const string Event_GetLabCount       = "Event_GetLabCount";

        public override int GetAnchor()
        {
            return UIGameInfo.ANCHOR_CENTER;
        }

        public override bool GetPop()
        {
            return true;
        }

        public override Vector3 GetOffset()
        {
            return Vector3.zero;
        }

        public override string GetUIPath()
        {
            return "force/ui/gamelevelui/gamelabelui";
        }
        public override void DestroyUI()
        {
            base.DestroyUI();
        }
        public void InitUI()
        {
            if (GetUIInited)
            {
                return;
            }
            UICarbonLabel uicarbon = new UICarbonLabel();
            InitUI(uicarbon);

        }

        /// <summary>
        /// The fight information is set before the level load starts, so the fight scene can read
        /// it. While the guide step is 10 or lower the entry does not call UseLabCount.
        /// </summary>
        public void GetFightStart()
        {
            FightManager.GetInstance().SetLabelFightInfotmation(1);
            LabelMissionData item = ConfigManager.Instance.MissionLabelConfigClass.GetData(1);
            SwitchLevel.LoadLevel(item.map);
            Debug.Log(UserGuideController.getInstance().GetStep() + "...........................................");
            if (UserGuideController.getInstance().GetStep() > 10)
            {
                ServiceManager.ServiceScene.GetMainRole().UseLabCount();
            }
        }
    }
}
