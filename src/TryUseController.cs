/*
 * A single lazily created instance describes one pop-up screen at a fixed resource path: centered,
 * with a pop and no pop effect or offset. It also keeps a type and an id that callers set and read
 * back.
 */
using UnityEngine;

public class TryUseController : IController
{
    private TryUseController()
    {
    }

    private static TryUseController _self = null;
    /// <summary>
    /// Creates the instance on the first call; later calls return the same one, so the type and id
    /// persist from one opening to the next.
    /// </summary>
    public static TryUseController getInstance()
    {
        if (_self == null)
        {
            _self = new TryUseController();
        }
        return _self;
    }

    private UITryUse mUI;
    private int mType;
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
        return "force/ui/tryuse/tryuseui";
    }

    public void InitUI()
    {
        // A call while the screen is already up does nothing, so no second UITryUse is made.
        if (GetUIInited == true)
        {
            return;
        }
        mUI = new UITryUse();
        base.InitUI(mUI);
    }

    public void SetType(int type)
    {
        mType = type;
    }

    public void SetId(int id)
    {
        mId = id;
    }

    public int GetType()
    {
        return mType;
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
