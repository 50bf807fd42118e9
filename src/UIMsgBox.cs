/*
 * Displays a message box whose text comes from MsgBoxController at init, and reports the user's
 * choice back to that controller. The close button calls ClickClose and the continue button calls
 * ClickOK. Each handler closes the box by its resource path before it notifies the controller.
 */
using UnityEngine;

public class UIMsgBox : UIBase
{
    GameObject mClose;
    GameObject mContinue;
    UILabel mText;

    public override void OnInit()
    {
        base.OnInit();
        InitUI();
    }


    void InitUI()
    {
        mClose = transform.FindChild("content/CC/btnclose").gameObject;
        mContinue = transform.FindChild("content/CC/btncontinue").gameObject;
        mText = transform.FindChild("content/CC/txt").GetComponent<UILabel>();
        RigEventListener();

        // The content is read only once, here, so changes made in the controller later do not
        // reach a box that is already open.
        string content = MsgBoxController.getInstance().GetContent();
        mText.text = content;
    }


    void RigEventListener()
    {
        UIEventListener.Get(mClose).onClick = OnClickClose;
        UIEventListener.Get(mContinue).onClick = OnClickContinue;

    }


    void RemoveEventListener()
    {
        UIEventListener.Get(mClose).onClick = null;
        UIEventListener.Get(mContinue).onClick = null;
    }


    //Close按钮
    private void OnClickClose(GameObject go)
    {
        UIManager.CloseUI("force/ui/msgboxui/msgboxui");
        MsgBoxController.getInstance().ClickClose();
    }

    //OK按钮
    private void OnClickContinue(GameObject go)
    {
        UIManager.CloseUI("force/ui/msgboxui/msgboxui");
        MsgBoxController.getInstance().ClickOK();
    }

    public override void Destroy()
    {
        base.Destroy();
        RemoveEventListener();
        mClose = null;
        mContinue = null;
        mText = null;
    }
}
