/*
 * Lazily created single controller for the fight pause screen. Its constructor is private, so
 * callers reach it through getInstance. It reports fixed layout values and the prefab path, builds
 * a UIPause view in InitUI, and drops that view again on DestroyUI.
 */
using UnityEngine;

public class FightPauseController : IController
{
    private FightPauseController()
    {
    }

    private static FightPauseController _self = null;
    public static FightPauseController getInstance()
    {
        if (_self == null)
        {
            _self = new FightPauseController();
        }
        return _self;
    }

    private UIPause mUI;

    public override int GetAnchor()
    {
        return 4;
    }

    public override bool GetPop()
    {
        return true;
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
        return "force/ui/fightherosui/pauseui";
    }

    public void InitUI()
    {
        // Without this guard, a second InitUI while the view is up would build a second view.
        if (GetUIInited == true)
        {
            return;
        }
        mUI = new UIPause();
        base.InitUI(mUI);
    }

    public override void DestroyUI()
    {
        mUI = null;
        base.DestroyUI();
    }
}
