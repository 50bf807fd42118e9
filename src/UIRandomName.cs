/*
 * Lets the player pick a random name. The label starts with the localized inputname prompt, and
 * the random button replaces it with a name from RandomNameManager. Confirm accepts the label only
 * when it is neither empty nor still the prompt. On acceptance it sets the main role's name, adds
 * item 2001 with count 1, dispatches Event_ChangeName, closes the dialog and sends event_005.
 */
using UnityEngine;

public class UIRandomName : UIBase
{

    private UILabel mLabel;

    private GameObject mRandomNameBtn;
    private GameObject mConfirmBtn;

    public override void OnInit()
    {
        base.OnInit();

        InitUI();
    }

    // 初始化UI
    private void InitUI()
    {
        mLabel = transform.FindChild("content/CC/content/Name").GetComponent<UILabel>();

        mRandomNameBtn = transform.FindChild("content/CC/content/randombtn/bg").gameObject;
        mConfirmBtn = transform.FindChild("content/CC/content/btn").gameObject;

        mLabel.text = TextItemManager.getInstance().GetText("inputname");

        RisEventListener();
    }

    private void RisEventListener()
    {
        UIEventListener.Get(mRandomNameBtn).onClick = RandomOnClick;
        UIEventListener.Get(mConfirmBtn).onClick = ConfirmOnClick;
    }

    private void RemoveListener()
    {
        UIEventListener.Get(mRandomNameBtn).onClick = null;
        UIEventListener.Get(mConfirmBtn).onClick = null;
    }

    private void RandomOnClick(GameObject go)
    {
        mLabel.text = RandomNameManager.getInstance().GetName();
    }

    private void ConfirmOnClick(GameObject go)
    {
        // The prompt comparison blocks confirming until the random button has changed the label.
        // When the check fails nothing happens and the dialog stays open.
        if (mLabel.text != string.Empty && mLabel.text != TextItemManager.getInstance().GetText("inputname"))
        {
            ServiceManager.ServiceScene.GetMainRole().SetName(mLabel.text);
            ServiceManager.AddItem(2001, 1);
            
            IClientEventManager.ClientDispatcher.DispatchEvent("Event_ChangeName",null);
            
            CloseOnClick(null);

            CSharpRoot.Instance.SendEvent("event_005");
        }
    }

    private void CloseOnClick(GameObject go)
    {
        UIManager.CloseUI("force/ui/randomnameui/randomnameui");
    }

    public override void Destroy()
    {
        base.Destroy();

        RemoveListener();
        mLabel = null;
        mConfirmBtn = null;
        mRandomNameBtn = null;
    }

}
