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

    public override void Destroy()
    {
        base.Destroy();
        lw = null;
    }
}
