/*
 * Singleton controller for the boss panel, which is not a popup; FightHeroController ticks it each
 * frame and it forwards the tick to the panel while the panel exists.
 */
using UnityEngine;

public class FightBossController : IController
{
    private FightBossController()
    {
    }

    private static FightBossController _self = null;
    public static FightBossController getInstance()
    {
        if (_self == null)
        {
            _self = new FightBossController();
        }
        return _self;
    }

    private UIFightBoss mUI;
    /// <summary>
    /// Set true on the first build and never cleared in this class, so it stays true after
    /// DestroyUI.
    /// </summary>
    public bool BossUI;

    public override int GetAnchor()
    {
        return 4;
    }

    public override bool GetPop()
    {
        return false;
    }

    public override int GetPopEffect()
    {
        return 0;
    }

    public override Vector3 GetOffset()
    {
        return Vector3.zero;
    }

    public override string GetUIPath()
    {
        return "force/ui/fightherosui/bossui";
    }

    public void InitUI()
    {
        if (GetUIInited == true)
        {
            return;
        }
        BossUI = true;
        mUI = new UIFightBoss();
        base.InitUI(mUI);
    }

    public void OnUpdate()
    {
        // mUI is null before InitUI and after DestroyUI, so ticks then do nothing.
        if (mUI != null)
        {
            mUI.OnUpdate();
        }
    }

    public override void DestroyUI()
    {
        mUI = null;
        base.DestroyUI();
    }
}
