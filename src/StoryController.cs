/*
 * Singleton IController for the story popup, storing the story id and an end callback set together
 * through SetStoryId. StoryEnd closes the popup and then runs that callback once.
 */
using UnityEngine;

public class StoryController : IController
{
    private StoryController()
    {
    }

    private static StoryController _self = null;
    public static StoryController getInstance()
    {
        if (_self == null)
        {
            _self = new StoryController();
        }
        return _self;
    }

    private UIStory mUI;
    private int mStoryId;
    private VoidDelegate mStoryCallBack;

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
        return "force/ui/storyui/storyui";
    }

    public void InitUI()
    {
        if (GetUIInited == true)
        {
            return;
        }
        mUI = new UIStory();
        base.InitUI(mUI);
    }

    public void SetStoryId(int id, VoidDelegate callback)
    {
        mStoryId = id;
        mStoryCallBack = callback;
    }

    public int GetStoryId()
    {
        return mStoryId;
    }

    public void StoryEnd()
    {
        // The field is cleared before closing and calling, so the callback runs at most once per
        // SetStoryId. A callback that starts another story can then set a new callback without it
        // being wiped.
        VoidDelegate callback = mStoryCallBack;
        mStoryCallBack = null;
        UIManager.CloseUI(GetUIPath());
        if (callback != null)
        {
            callback();
        }
    }

    public override void DestroyUI()
    {
        mUI = null;
        base.DestroyUI();
    }
}
