/*
 * Singleton controller for the mission details popup, holding the chapter, section, type and star
 * count of the last clicked stage. SetClickCarbonInfo must be called before GetInCarbon, which
 * hands the stored stage to FightManager, looks up its sub-mission in the normal or the second
 * mission config by type, and loads that mission's map. RewardState holds three reward state
 * codes.
 */
using UnityEngine;
using SDK.Common;
namespace SDK.Lib
{
    public class CarbonMissionController: IController
    {
        //声明一个事件
        public const string MissionSetEvent = "MissionSetEvent";
        public CarbonMissionController()
        {

        }

        private static CarbonMissionController _self = null;
        public static CarbonMissionController getInstance()
        {
            if (_self == null)
            {
                _self = new CarbonMissionController();
            }
            return _self;
        }



        /// <summary>
        /// Filled by SetClickCarbonInfo and read by the getters and GetInCarbon; all stay 0 until
        /// the first call.
        /// </summary>
        private int mClickedChapterId;
        private int mClickedSectionId;
        private int mClickedSectionType;
        private int mStarsNum;

        public override int GetAnchor()
        {
            return UIGameInfo.ANCHOR_UPPER_CENTER;
        }

        public override bool GetPop()
        {
            return true;
            
        }
        public override Vector3 GetOffset()
        {
            return Vector3.zero;
        }
        /// <summary>
        /// While the user guide is not over the popup has no effect; after it is over a transparent
        /// pop effect is used.
        /// </summary>
        public override int GetPopEffect()
        {
            if (UserGuideController.getInstance().CheckOver() == false)
            {
                return UIPopEffect.Nothing;
            }
            else
            {
                return UIPopEffect.Transparent;
            }
        }
        public override string GetUIPath()
        {
            return "force/ui/gamelevelui/missiondetailsui";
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
            UICarbonMission uicarbonmission = new UICarbonMission();
            InitUI(uicarbonmission);

        }
        /// <summary>
        /// The star count is optional and defaults to 0 when the caller does not pass it.
        /// </summary>
        public void SetClickCarbonInfo(int chapterId, int sectionId,int typeId,int starnum=0)
        {
            mClickedChapterId = chapterId;
            mClickedSectionId = sectionId;
            mClickedSectionType = typeId;
            mStarsNum = starnum;

        }
        public int GetClickedChapter()
        {
            return mClickedChapterId;
        }
        public int GetClickedSection()
        {
            return mClickedSectionId;
        }
        public int GetChpaterType()
        {
            return mClickedSectionType;
        }
        public int GetStarNumsSection()
        {
            return mStarsNum;
        }
        /// <summary>
        /// Type 0 reads MissionConfigClass and type 1 reads SMissionConfigClass. The stored type
        /// must be one of these, because data.map is read directly after the lookup.
        /// </summary>
        public void GetInCarbon()
        {
            FightManager.GetInstance().SetCarbon(mClickedSectionType,mClickedChapterId, mClickedSectionId);
            SubMissionData data = null;
            if (mClickedSectionType==0)
            {
               data = ConfigManager.Instance.MissionConfigClass.GetSubMissionData(mClickedChapterId, mClickedSectionId);
            }
            else if (mClickedSectionType==1)
            {
                data = ConfigManager.Instance.SMissionConfigClass.GetSubMissionData(mClickedChapterId, mClickedSectionId);
            }
            SwitchLevel.LoadLevel(data.map);
        }
        /// <summary>
        /// Restarting reuses the stored click info, so it enters the same stage again without
        /// another SetClickCarbonInfo.
        /// </summary>
        public void ReStartCarbon()
        {
            GetInCarbon();
        }

    }
    /// <summary>
    /// Integer codes for a reward's state: 1 when it cannot be claimed, 2 when it can be claimed
    /// and 3 once it has been claimed.
    /// </summary>
    public class RewardState
    {
        public const int NoCanGetState = 1;
        public const int CanGetState = 2;
        public const int IsGetState = 3;
    }
}
