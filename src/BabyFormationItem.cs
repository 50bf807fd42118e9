/*
 * Shows a formation slot holding an NpcObject's hero card or, when empty, a prompt chosen by the
 * main role's VIP level. CreatItem stores the slot position and root, then Init runs the base
 * setup and binds click handlers on the icon, the model picture and the add picture. SetData and
 * Fresh decide which of those pictures is visible, so which handler a player can reach depends on
 * the last data set. Icon and add clicks send the slot position to TeamFormationController as
 * "ChangeHeroData" or "ShowCard"; the model picture opens the VIP panel. OnDestroy unbinds all
 * three handlers before base teardown.
 */
using UnityEngine;

public class BabyFormationItem : FormationItem
{
    public BabyFormationItem()
    {

    }

    public static BabyFormationItem CreatItem(int _position, GameObject _root)
    {
        BabyFormationItem item = new BabyFormationItem();
        // Position is read at click time and dispatched with each event, so each slot's item must
        // carry its own index.
        item.Position = _position;
        item.root = _root;
        item.Init();
        return item;
    }

    public override void Fresh()
    {
        // Re-runs SetData on the stored data without calling base.Fresh, so the VIP-based empty
        // state is checked again against the role's current VIP level.
        SetData(data);
    }

    public override void SetData(object _data)
    {
        base.SetData(_data);

        // A non-null value must be an NpcObject, because npcId is read straight from the cast
        // result.
        if (data != null)
        {
            NpcObject npc = data as NpcObject;

            int heroid = npc.npcId;
            HeroData hero = ConfigManager.Instance.HeroConfigClass.GetHeroData(heroid);
            Debug.LogError("set baby item id :" + heroid);
            // The hero's quality picks both the frame and frame background sprites; ClearData runs
            // before SetData so the old portrait is replaced.
            mFrame.spriteName = LHelp.GetFrameSpriteNameByQuality(hero.quality);
            mFrameBack.spriteName = LHelp.GetFrameBackSpriteNameByQuality(hero.quality);
            mIcon.ClearData();
            mIcon.SetData(hero.icon, Vector3.one);
            // With a hero shown, every prompt is hidden, leaving only the icon click, which
            // dispatches "ChangeHeroData".
            addpic.SetActive(false);
            mHeroRed.SetActive(false);
            mHint.SetActive(false);
            mIcon.gameObject.SetActive(true);
            mModelPic.gameObject.SetActive(false);
        }
        else
        {
            mIcon.gameObject.SetActive(false);
            // An empty slot with VIP above zero shows the add picture and red dot, whose click
            // dispatches "ShowCard". At VIP 0 it shows the model picture and hint, whose click
            // opens the VIP panel.
            if (ServiceManager.ServiceScene.GetMainRole().GetVip() > 0)
            {
                addpic.SetActive(true);
                mHeroRed.SetActive(true);
                mModelPic.gameObject.SetActive(false);
                mHint.SetActive(false);
            }
            else
            {
                addpic.SetActive(false);
                mHeroRed.SetActive(false);
                mModelPic.gameObject.SetActive(true);
                mHint.SetActive(true);
            }
        }
    }

    public override void Init()
    {
        base.Init();
        RisEventListener();
    }

    private void RisEventListener()
    {
        UIEventListener.Get(mIcon.gameObject).onClick = ShowFormationInfo;
        UIEventListener.Get(mModelPic.gameObject).onClick = ShowGiftShop;
        UIEventListener.Get(addpic.gameObject).onClick = ShowCard;
    }

    private void RemoveListener()
    {
        UIEventListener.Get(mIcon.gameObject).onClick = null;
        UIEventListener.Get(mModelPic.gameObject).onClick = null;
        UIEventListener.Get(addpic.gameObject).onClick = null;
    }

    /// <summary>
    /// 显示VIP礼包
    /// </summary>
    /// <param name="go"></param>
    private void ShowGiftShop(GameObject go)
    {
        // The VIP position is set before InitUI so the panel opens at that position.
        VipController.getInstance().SetVipPos(3);
        VipController.getInstance().InitUI();
    }
    private void ShowCard(GameObject go)
    {
        // While IsShow is true, clicks on this slot are ignored and no event is dispatched.
        if (IsShow)
        {
            return;
        }
        TeamFormationController.getInstance().DispatchEvent("ShowCard", Position);
    }
    private void ShowFormationInfo(GameObject go)
    {
        if (IsShow)
        {
            return;
        }

        TeamFormationController.getInstance().DispatchEvent("ChangeHeroData", Position);
    }


    public override void OnDestroy()
    {
        // Handlers are cleared before base teardown so no click reaches a destroyed item.
        RemoveListener();
        base.OnDestroy();
    }
}
