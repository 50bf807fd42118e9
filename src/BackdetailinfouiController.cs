/*
 * Singleton controller for a backpack detail view that carries one integer id between callers
 * through SetId and GetId. It uses the same upper-center anchor, popup, no-effect and zero-offset
 * settings as the other controllers, and takes its UI path from the base class.
 */
using UnityEngine;

public class BackdetailinfouiController : IController
{
    /// <summary>
    /// Holds whatever SetId last stored and is read back by GetId; it stays 0 until SetId is first
    /// called.
    /// </summary>
    private int id;
    private BackdetailinfouiController()
    {

    }
    private static BackdetailinfouiController _self = null;
    public static BackdetailinfouiController getInstance()
    {
        if (_self == null)
        {
            _self = new BackdetailinfouiController();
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

    public override int GetPopEffect()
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
    public void SetId(int _id)
    {
        id = _id;
    }
    public int GetId()
    {
        return id;
    }
}
