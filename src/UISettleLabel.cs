/*
 * Shows a fight's result from SettleLabelController: a win or lose banner, the round, the time,
 * the gold and the points. Its return button closes the screen and loads the Main level.
 */
using UnityEngine;

public class UISettleLabel : UIBase
{
    private GameObject mClose;

    public override void OnInit()
    {
        base.OnInit();
        SettleLabelData data = SettleLabelController.getInstance().GetFightData();
        // An isWin of 1 means a win; any other value shows the lose banner.
        transform.FindChild("content/CC/win").gameObject.SetActive(data.isWin == 1);
        transform.FindChild("content/CC/lose").gameObject.SetActive(data.isWin != 1);
        transform.FindChild("content/CC/LabelRound").GetComponent<UILabel>().text = string.Format(TextItemManager.getInstance().GetText("guidelab_nextroundhint"), data.Round);
        transform.FindChild("content/CC/LabelTime").GetComponent<UILabel>().text = string.Format(TextItemManager.getInstance().GetText("complete_time"), IHelp.GetTimeFormal(data.UserTime));
        transform.FindChild("content/CC/LabelCoin").GetComponent<UILabel>().text = data.Gold.ToString();
        // Shows old points and the gain, so 120 and 15 read 120+15.
        transform.FindChild("content/CC/LabelPoint").GetComponent<UILabel>().text = data.OldPoint + "+" + data.Point;
        mClose = transform.FindChild("content/CC/returnbtn").gameObject;
        UIEventListener.Get(mClose).onClick = OnClickClose;
    }

    private void OnClickClose(GameObject go)
    {
        UIManager.CloseUI("force/ui/settlementui/settlementlabelui");
        SwitchLevel.LoadLevel("Main");
    }

    public override void Destroy()
    {
        base.Destroy();
        UIEventListener.Get(mClose).onClick = null;
    }
}
