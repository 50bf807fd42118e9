/*
 * Shows an announcement popup in one of two layouts, chosen at init by the controller's
 * IsBuySuperKill flag. The purchase layout shows the submit button and purchase text and pauses
 * the game, while the other layout shows only the picture. Both buttons unpause the game and close
 * the popup by its resource path. The submit button first invokes the controller's BuySuperKillPay
 * callback if one is set.
 */
using UnityEngine;

public class UIGonggao : UIBase
{
    GameObject mClose;
    GameObject mSumbitBtn;
    GameObject mggPic;
    GameObject mBuyContentText;
    public override void OnInit()
    {
        base.OnInit();
        InitUI();
    }

    void InitUI()
    {
        mClose = transform.FindChild("content/CC/btnclose").gameObject;
        mSumbitBtn = transform.FindChild("content/CC/btncontinue").gameObject;
        mggPic = transform.FindChild("content/CC/Texture").gameObject;
        mBuyContentText = transform.FindChild("content/CC/buyContent").gameObject;

        if (GonggaoController.getInstance().IsBuySuperKill == true)
        {
            mSumbitBtn.gameObject.SetActive(true);
            mggPic.SetActive(false);
            mBuyContentText.SetActive(true);
            // Only this branch pauses, and both the close and submit handlers call
            // SetGamePause(false), so either exit unpauses the game.
            IHelp.SetGamePause(true);
        }
        else
        {
            mSumbitBtn.gameObject.SetActive(false);
            mggPic.SetActive(true);
            mBuyContentText.SetActive(false);
        }
        RigEventListener();
    }



    void RigEventListener()
    {
        UIEventListener.Get(mClose.gameObject).onClick = OnClickClose;
        UIEventListener.Get(mSumbitBtn.gameObject).onClick = OnClickSumbitBtn;

    }


    void RemoveEventListener()
    {
        UIEventListener.Get(mClose.gameObject).onClick = null;
        UIEventListener.Get(mSumbitBtn.gameObject).onClick = null;
    }


    //Close按钮
    private void OnClickClose(GameObject go)
    {
        IHelp.SetGamePause(false);
        UIManager.CloseUI("force/ui/msgboxui/gonggaoui");
    }


    private void OnClickSumbitBtn(GameObject go)
    {
        IHelp.SetGamePause(false);
        // The pay callback may be unset, so it is checked first, and the popup closes either way.
        if (GonggaoController.getInstance().BuySuperKillPay != null)
        {
            GonggaoController.getInstance().BuySuperKillPay();
        }

 
        UIManager.CloseUI("force/ui/msgboxui/gonggaoui");
    }


    public override void Destroy()
    {
        base.Destroy();
        RemoveEventListener();
        mClose = null;
    }

}
