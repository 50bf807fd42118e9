/*
 * Singleton controller for the level selection UI. InitUI builds a UICarbon view and registers a
 * CarBonMono with the scene script manager, so each Update reaches OnUpdate and from there the
 * view. DestroyUI reverses this by unregistering and destroying that hook before the base tears
 * down the view.
 */
using UnityEngine;


namespace SDK.Lib
{

    public class CarbonController:IController
    {
        public CarbonController()
        {
        }

        private static CarbonController _self = null;
        public static CarbonController getInstance()
        {
            if (_self == null)
            {
                _self = new CarbonController();
            }
            return _self;
        }
        public const string LevelLoadComplete = "LevelLoadComplete";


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
            return "force/ui/gamelevelui/gamelevelsui";
        }

        /// <summary>
        /// Expects InitUI to have run, since it unregisters and calls OnDestroy on the hook InitUI
        /// created.
        /// </summary>
        public override void DestroyUI()
        {
            uicarbon = null;
            SceneScriptManager.UnReg(mCarBonMono);
            mCarBonMono.OnDestroy();
            mCarBonMono = null;
            base.DestroyUI();
        }

        private UICarbon uicarbon;
        private CarBonMono mCarBonMono;
        public void InitUI()
        {
            if (GetUIInited)
            {
                return;
            }
            uicarbon = new UICarbon();
            InitUI(uicarbon);

            // Registering the hook after the view exists means OnUpdate never runs before uicarbon
            // is set.
            mCarBonMono = new CarBonMono();
            mCarBonMono.ClassName = "CarBonMono";
            SceneScriptManager.Reg(mCarBonMono);
        }

        public void OnUpdate()
        {
            // Once the UI is not built any more, frames still reaching this method are ignored
            // instead of updating the view.
            if (GetUIInited == false) return;
            uicarbon.OnUpdate();
        }
    }
}
