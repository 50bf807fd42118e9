/*
 * The loading step for a fight. Init starts FightManager's preload. While Excute allows, OnUpdate
 * shows IResManager's progress on the LoadingWatch bar until FightManager reports its resources
 * loaded, then shows a full bar and sets LoadComplete. StartFight is separate: it runs when the
 * fight level itself is started.
 */
using UnityEngine;

public class LoadingFight : ILoadingBase
{
    private LoadingWatch lw;
    public LoadingFight()
    {
    }

    public override void Init()
    {
        base.Init();
        lw = SceneScriptManager.GetIMonoBase("LoadingWatch") as LoadingWatch;
        FightManager.GetInstance().PreLoadRes();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        if (!Excute) return;
        if (FightManager.GetInstance().ResLoaded())
        {
            lw.SetProgress(1f);
            LoadComplete = true;
            return;
        }
        lw.SetProgress(IResManager.Instance.GetProgress());
    }

    // The fight scene's start once its level has loaded: the cameras and the touch input it holds,
    // then the fight, or the guide's first and second fights.
    public static void StartFight()
    {
        GameObject cam = GameObjectTool.Find("Main Camera");
        IHelp.SetMainCamera(cam.GetComponent<Camera>());
        cam.GetComponent<CameraController>();
        GameObjectTool.Find("ShadowCamera").GetComponent<ShadowCameraController>();
        Camera ui = GameObjectTool.Find("UI Root/Camera").GetComponent<Camera>();
        IHelp.SetUICamera(ui);
        GameObjectTool.Find("UI Root/InputManager");
        ui.transform.parent.FindChild("InputManager").gameObject.SetActive(true);
        // Guide steps 0 and 1 get their scripted fights; every later step gets the normal one.
        int step = UserGuideController.getInstance().GetStep();
        if (step == 0)
        {
            FightManager.GetInstance().FirstFightInit();
        }
        else if (step == 1)
        {
            FightManager.GetInstance().SecondFightInit();
        }
        else
        {
            FightManager.GetInstance().Init();
        }
    }

    public override void Destroy()
    {
        base.Destroy();
        lw = null;
    }
}
