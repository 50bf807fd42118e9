using UnityEngine;
using System;
using System.Collections.Generic;

public class UINotice : UIBase
{
    GameObject mClose;
    GameObject mOK;
    UILabel mLabelTitle;
    UILabel mLabelContent;
    UILabel mLabelCopyRight;
    Transform mType1;
    AsynTexture mType1Icon;

    List<CarbonReward> mGifts;

    public override void OnInit()
    {
        base.OnInit();
        InitUI();
    }

    void InitUI()
    {
        mClose = transform.FindChild("content/CC/btnclose").gameObject;
        mOK = transform.FindChild("content/CC/btnok").gameObject;
        mLabelTitle = transform.FindChild("content/CC/GameObject/LabelTitle").GetComponent<UILabel>();
        mLabelContent = transform.FindChild("content/CC/GameObject/LabelContent").GetComponent<UILabel>();
        mLabelCopyRight = transform.FindChild("content/CC/GameObject/LabelCopyRight").GetComponent<UILabel>();

        mType1 = transform.FindChild("content/CC/type1");
        UILabel mName = mType1.FindChild("kuangbg/name").GetComponent<UILabel>();

        
        string title = GameConfig.GetNoticeTitle();
        string content = GameConfig.GetNoticeContent();
        string copyright = GameConfig.GetNoticeCopyRight();
        // Only the title is tested. A config with an empty title but non-empty content still has
        // all three fields replaced, and a non-empty title with empty content shows empty content.
        if (title == string.Empty)
        {
            title = TextItemManager.getInstance().GetText("notice_title");
            content = TextItemManager.getInstance().GetText("notice_content");
            copyright = TextItemManager.getInstance().GetText("notice_copyright");
        }

        mLabelTitle.text=title;
        mLabelContent.text=content;
        mLabelCopyRight.text=copyright;
        RigEventListener();
    }


    void RigEventListener()
    {
        UIEventListener.Get(mClose).onClick = OnClickClose;
        UIEventListener.Get(mOK).onClick = OnClickOk;

    }


    void RemoveEventListener()
    {
        UIEventListener.Get(mClose).onClick = null;
        UIEventListener.Get(mOK).onClick = null;
    }


    void OnPayCallBack(System.Object obj)
    {

    }
    //Close按钮
    private void OnClickClose(GameObject go)
    {
        // Close only dismisses the dialog and opens no shop and sends no event.
        UIManager.CloseUI("force/ui/noticeui/noticeui");
    }

    private void OnClickOk(GameObject go)
    {
        UIManager.CloseUI("force/ui/noticeui/noticeui");
        GiftShoppingController.getInstance().SetGiftShopTab(1025);
        GiftShoppingController.getInstance().InitUI();

        CSharpRoot.Instance.SendEvent("event_016");
    }

    public override void Destroy()
    {
        base.Destroy();
        RemoveEventListener();
        // Only the two button references are cleared, and the label and type fields keep their
        // objects until this instance is collected.
        mClose = null;
        mOK = null;
    }

}
