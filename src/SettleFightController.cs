/*
 * Singleton IController for the fight settlement popup. Besides opening the popup, it holds the
 * SettleFightData result and a fight NPC count, which callers store and read through its setters
 * and getters.
 */
using UnityEngine;

public class SettleFightController : IController
{
    private SettleFightController()
    {
    }

    private static SettleFightController _self = null;
    public static SettleFightController getInstance()
    {
        if (_self == null)
        {
            _self = new SettleFightController();
        }
        return _self;
    }

    private UISettle mUI;
    private SettleFightData mFightData;
    private int mFightNpcNum;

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
        return "force/ui/settlementui/settlementui";
    }

    public void InitUI()
    {
        // Returns early while the UI is up, so repeat calls don't create a second UISettle.
        if (GetUIInited == true)
        {
            return;
        }
        mUI = new UISettle();
        base.InitUI(mUI);
    }

    public void SetFgihtData(SettleFightData data)
    {
        mFightData = data;
    }

    public SettleFightData GetFightData()
    {
        return mFightData;
    }

    public void SetFightNpcNum(int num)
    {
        mFightNpcNum = num;
    }

    public int GetFightNpcNum()
    {
        return mFightNpcNum;
    }

    public override void DestroyUI()
    {
        // Only the UI reference is dropped; the stored result and NPC count stay until they are
        // set again.
        mUI = null;
        base.DestroyUI();
    }
}
