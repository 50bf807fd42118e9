/*
 * Offers the player a try of an item or hero before a fight. Type 0 reads item config and any
 * other type reads hero config, and the name and icon are shown. OK closes the window, hands the
 * same type and id to FightManager, starts the fight and unpauses the game.
 */
using UnityEngine;

public class UITryUse : UIBase
{
    private GameObject mOk;

    public override void OnInit()
    {
        base.OnInit();
        int type = TryUseController.getInstance().GetType();
        int id = TryUseController.getInstance().GetId();
        string name;
        string icon;
        if (type == 0)
        {
            ItemsData item = ConfigManager.Instance.ItemsConfigClass.GetItemData(id);
            name = item.name;
            icon = item.icon;
        }
        else
        {
            HeroData hero = ConfigManager.Instance.HeroConfigClass.GetHeroData(id);
            name = hero.name;
            icon = hero.icon;
        }
        transform.FindChild("content/CC/LabelName").GetComponent<UILabel>().text = name;
        transform.FindChild("content/CC/icon").GetComponent<AsynTexture>().SetData(icon, Vector3.one);
        mOk = transform.FindChild("content/CC/btnok").gameObject;
        UIEventListener.Get(mOk).onClick = OnClickOk;
    }

    private void OnClickOk(GameObject go)
    {
        UIManager.CloseUI("force/ui/tryuse/tryuseui");
        // Type and id are read again from TryUseController, so they must not change while the
        // window is open.
        FightManager.GetInstance().SetTryUse(TryUseController.getInstance().GetType(), TryUseController.getInstance().GetId());
        FightManager.GetInstance().SetFightStart(true);
        IHelp.SetGamePause(false);
    }

    public override void Destroy()
    {
        base.Destroy();
        UIEventListener.Get(mOk).onClick = null;
    }
}
