/*
 * Singleton controller for the backpack icon view with an upper-center anchor, popup mode, no pop
 * effect and a zero offset. Its UI path comes from the base class, and InitUi returns at once when
 * the base reports the UI already built.
 */
using UnityEngine;

public class BackpackIconController : IController
{
    private BackpackIconController()
    {

    }
    private static BackpackIconController _self = null;
    /// <summary>
    /// Creates the one instance on the first call; the private constructor leaves this as the only
    /// way to get one.
    /// </summary>
    public static BackpackIconController getInstance()
    {
        if (_self == null)
        {
            _self = new BackpackIconController();
        }
        return _self;
    }


    public override int GetAnchor()
    {
        return UIGameInfo.ANCHOR_UPPER_CENTER;       
    }

    public override bool GetPop()
    {
        return true;
    }

    public override int  GetPopEffect()
    {
        return UIPopEffect.Nothing;
    }

    public override Vector3 GetOffset()
    {
        return Vector3.zero;
    }

    public override string GetUIPath()
    {
        return base.GetUIPath();
    }

    public void InitUi()
    {
        if (GetUIInited)
        {
            return;
        }
    }

    public override void DestroyUI()
    {
        base.DestroyUI();
    }
}
