/*
 * Fills an about dialog: the version label gets the application version, and the channel label
 * gets the marketing channel id. A text-table entry is loaded into a label that stays hidden. The
 * close button closes the dialog by its resource path, and Destroy clears the listener.
 */
using UnityEngine;

public class UIGuanyu : UIBase
{
    GameObject mClose;
    GameObject mLabel4;
    UILabel mLabel2;
    UILabel mLabel5;
    public override void OnInit()
    {
        base.OnInit();
        InitUI();
    }

    void InitUI()
    {
        mClose = transform.FindChild("content/CC/btnclose").gameObject;
        mLabel4 = transform.FindChild("content/CC/textContent/Label 4").gameObject;
        mLabel2 = transform.FindChild("content/CC/textContent/Label 2").GetComponent<UILabel>();
        // Application.version is the Unity player's version string from the build settings.
        mLabel2.text = "游戏版本:  " + Application.version;

        mLabel4.transform.GetComponent<UILabel>().text = TextItemManager.getInstance().GetText("guanyu");
        // The text is filled in and then hidden, and hidden again below, so it stays hidden
        // whatever text it gets.
        mLabel4.SetActive(false);

        mLabel5 = transform.FindChild("content/CC/textContent/Label 5").GetComponent<UILabel>();
        // The channel id is appended to the label's fixed prefix exactly as it is returned, with
        // no formatting.
        mLabel5.text = "渠道:" + DXIGame.GetMarChannelId();
        mLabel4.SetActive(false);
        RigEventListener();
    }



    void RigEventListener()
    {
        UIEventListener.Get(mClose.gameObject).onClick = OnClickClose;
    }


    void RemoveEventListener()
    {
        UIEventListener.Get(mClose.gameObject).onClick = null;
    }


    //Close按钮
    private void OnClickClose(GameObject go)
    {
        UIManager.CloseUI("force/ui/msgboxui/guanyuui");
    }



    public override void Destroy()
    {
        base.Destroy();
        RemoveEventListener();
        mClose = null;
    }

}
