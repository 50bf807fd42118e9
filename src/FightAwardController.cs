/*
 * Singleton controller for the fight award popup, which also holds an id for the popup to read.
 */
using UnityEngine;

public class FightAwardController : IController
{
    private FightAwardController()
    {
    }

    private static FightAwardController _self = null;
    public static FightAwardController getInstance()
    {
        if (_self == null)
        {
            _self = new FightAwardController();
        }
        return _self;
    }

    private UIFightAward mUI;
    private int mId;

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
        return "force/ui/fightherosui/fightawardui";
    }

    public void InitUI()
    {
        if (GetUIInited == true)
        {
            return;
        }
        mUI = new UIFightAward();
        base.InitUI(mUI);
    }

    /// <summary>
    /// mId survives DestroyUI, so a reopened popup sees the last id unless it is set again.
    /// </summary>
    public void SetId(int id)
    {
        mId = id;
    }

    public int GetId()
    {
        return mId;
    }

    public override void DestroyUI()
    {
        mUI = null;
        base.DestroyUI();
    }
}
