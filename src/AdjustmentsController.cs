/*
 * Singleton controller for the adjustments panel. It gives the base controller an upper-center
 * anchor, popup mode with no pop effect, a zero offset and the panel's prefab path, and InitUi
 * builds an Adjustments view through the base InitUI.
 */
using UnityEngine;

public class AdjustmentsController : IController {
    private AdjustmentsController()
    {

    }
    private static AdjustmentsController _self = null;
    /// <summary>
    /// Creates the one instance on the first call and returns it afterwards; the private
    /// constructor leaves this as the only way to get one.
    /// </summary>
    public static AdjustmentsController getInstance()
    {
        if (_self == null)
        {
            _self = new AdjustmentsController();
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
        return "force/ui/adjustmentsui/adjustmentsui";
    }

    public void InitUi()
    {
        // The base reports whether the view already exists, so repeated InitUi calls return here
        // instead of building a second Adjustments view.
        if (GetUIInited)
        {
            return;
        }
        Adjustments mUI = new Adjustments();
        InitUI(mUI);
       
    }

    public override void DestroyUI()
    {
        base.DestroyUI();
    }
   
}
