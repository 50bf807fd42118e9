/*
 * Lazily created single controller for the fight relive screen, reached only through getInstance
 * because its constructor is private. It reports fixed layout values and the prefab path, builds a
 * UIRelive view in InitUI unless one is already up, and forgets that view on DestroyUI.
 */
using UnityEngine;

public class FightReliveController : IController
{
    private FightReliveController()
    {
    }

    private static FightReliveController _self = null;
    public static FightReliveController getInstance()
    {
        if (_self == null)
        {
            _self = new FightReliveController();
        }
        return _self;
    }

    private UIRelive mUI;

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
        return "force/ui/fightherosui/reliveui";
    }

    public void InitUI()
    {
        if (GetUIInited == true)
        {
            return;
        }
        mUI = new UIRelive();
        base.InitUI(mUI);
    }

    public override void DestroyUI()
    {
        mUI = null;
        base.DestroyUI();
    }
}
