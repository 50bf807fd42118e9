/*
 * Singleton IController for the lab settlement popup, which also holds the SettleLabelData result
 * that callers set and read back.
 */
using UnityEngine;

public class SettleLabelController : IController
{
    private SettleLabelController()
    {
    }

    private static SettleLabelController _self = null;
    public static SettleLabelController getInstance()
    {
        if (_self == null)
        {
            _self = new SettleLabelController();
        }
        return _self;
    }

    private UISettleLabel mUI;
    private SettleLabelData mFightData;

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
        return "force/ui/settlementui/settlementlabelui";
    }

    public void InitUI()
    {
        // Repeat calls while the popup is up return without creating a new UISettleLabel.
        if (GetUIInited == true)
        {
            return;
        }
        mUI = new UISettleLabel();
        base.InitUI(mUI);
    }

    public void SetFgihtData(SettleLabelData data)
    {
        mFightData = data;
    }

    public SettleLabelData GetFightData()
    {
        return mFightData;
    }

    public override void DestroyUI()
    {
        // The stored result outlives the UI and is kept until it is replaced.
        mUI = null;
        base.DestroyUI();
    }
}
