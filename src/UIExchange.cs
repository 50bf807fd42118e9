/*
 * A dialog for exchanging a typed code. OK sends the trimmed code to FA.Instance.Exchange, or
 * shows the "exchange_null" hint when the field is blank. Cancel closes the dialog. The buttons
 * are wired in OnInit and unwired in Destroy.
 */
using System;
using UnityEngine;

public class UIExchange : UIBase {

    GameObject mClose;
    GameObject mOk;
    UILabel mLabel;
    UILabel mPhoneNum;
    public override void OnInit()
    {
        base.OnInit();
        InitUI();
        
    }

    private void InitUI()
    {
        mClose = transform.FindChild("content/CC/content/btncancel").gameObject;
        mOk = transform.FindChild("content/CC/content/btnok").gameObject;
        mLabel = transform.FindChild("content/CC/content/Name").GetComponent<UILabel>();
        mPhoneNum = transform.FindChild("content/CC/content/Label 2").GetComponent<UILabel>();
        // This label only shows the "PhoneNum" text. Only mLabel is read on submit.
        mPhoneNum.text = TextItemManager.getInstance().GetText("PhoneNum");
        RigEventListener();
    }
    private void RigEventListener()
    {
        UIEventListener.Get(mOk).onClick = OnClickExchange;
        UIEventListener.Get(mClose).onClick = OnClickClose;
    }
    private void RemoveEventListener()
    {
        UIEventListener.Get(mOk).onClick = null;
        UIEventListener.Get(mClose).onClick = null;
    }


    private void OnClickExchange(GameObject go)
    {
        // Because of the trim, a field holding only spaces counts as empty. The same trimmed value
        // is what gets sent.
        if (mLabel.text.Trim() == string.Empty)
        {
            string null_id = TextItemManager.getInstance().GetText("exchange_null");
            MsgHintController.getInstance().Hint(null_id);
            return;
        }
        FA.Instance.Exchange(mLabel.text.Trim());
    }
    private void OnClickClose(GameObject go)
    {
        UIManager.CloseUI("force/ui/exchangeui/exchangeui");
    }

    public override void Destroy()
    {
        base.Destroy();
        RemoveEventListener();
        mClose = null;
        mOk = null;
        mLabel = null;
    }
}
