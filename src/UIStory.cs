/*
 * Shows a story one line of text per click. Each click builds the key story_<story id>_<line> and
 * looks it up. When the lookup gives back the key itself, that is taken as past the last line, and
 * StoryController ends the story.
 */
using UnityEngine;

public class UIStory : UIBase
{
    private UILabel mContent;
    private GameObject mNext;
    private int mLine;

    public override void OnInit()
    {
        base.OnInit();
        mContent = transform.FindChild("content/CB/Label").GetComponent<UILabel>();
        mNext = transform.FindChild("content/CB/btnnext").gameObject;
        UIEventListener.Get(mNext).onClick = OnClickNext;
        mLine = 0;
        OnClickNext(null);
    }

    private void OnClickNext(GameObject go)
    {
        mLine++;
        string key = "story_" + StoryController.getInstance().GetStoryId() + "_" + mLine;
        string text = TextItemManager.getInstance().GetText(key);
        if (text == key)
        {
            StoryController.getInstance().StoryEnd();
            return;
        }
        mContent.text = text;
    }

    public override void Destroy()
    {
        base.Destroy();
        UIEventListener.Get(mNext).onClick = null;
    }
}
