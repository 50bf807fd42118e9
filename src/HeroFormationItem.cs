/*
 * Shows a hero formation slot whose empty state advertises a gift tied to its position. CreatItem
 * stores the position and root, loads that position's TeamGiftData, then Init binds clicks on the
 * icon, the model picture and the add picture. SetData shows the occupying NpcObject's portrait.
 * For an empty slot it shows either the add prompt or the gift picture, depending on unplaced
 * heroes and a charge-button setting. The gift's clicktype routes a model-picture click to the
 * shop, a gift shop tab or the suit gift panel. Icon and add clicks send the slot position to
 * TeamFormationController.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 阵位列表项
/// </summary>
public class HeroFormationItem : FormationItem
{
    TeamGiftData gift;
    public HeroFormationItem()
    {
       
    }

    public static HeroFormationItem CreatItem(int _position, GameObject _root)
    {
        HeroFormationItem item = new HeroFormationItem();
        item.Position = _position;
        item.root = _root;
        // The gift is loaded before Init because SetData and ShowGiftShop both read it, and it is
        // keyed by position so each slot gets its own gift.
        item.gift = ConfigManager.Instance.TeamGiftConfigClass.GetData(_position);
        item.Init();
        
        return item;
    }

    public override void SetData(object _data)
    {
        base.SetData(_data);
 
        if (data != null)
        {
            NpcObject npc = data as NpcObject;

            int heroid = npc.npcId;
            HeroData hero = ConfigManager.Instance.HeroConfigClass.GetHeroData(heroid);

            mFrame.spriteName = LHelp.GetFrameSpriteNameByQuality(hero.quality);
            mFrameBack.spriteName = LHelp.GetFrameBackSpriteNameByQuality(hero.quality);
            mIcon.ClearData();
            mIcon.SetData(hero.icon, Vector3.one);
            mIcon.gameObject.SetActive(true);
            addpic.SetActive(false);
            mHeroRed.SetActive(false);
            mModelPic.gameObject.SetActive(false);
            mHint.gameObject.SetActive(false);
        }
        else
        {
            mIcon.gameObject.SetActive(false);

            var npcList = ServiceManager.ServiceScene.GetMainRole().GetUnFormationNpc();
            // The add prompt appears if any hero is still out of formation or GetChargeBtn(1, 3)
            // is false. The gift picture appears only when both fail. For example, with zero
            // unplaced heroes and the setting true, the gift icon and hint are shown.
            if (npcList.Count > 0||(GameConfig.GetChargeBtn(1, 3) == false))
            {            
                addpic.SetActive(true);
                mHeroRed.SetActive(true);
                mModelPic.gameObject.SetActive(false);
                mHint.gameObject.SetActive(false);
            }
            else
            {
                addpic.SetActive(false);
                mHeroRed.SetActive(false);
                // Clearing first lets the gift's iconpath replace whatever image the model picture
                // showed before.
                mModelPic.ClearData();
                mModelPic.SetData(gift.iconpath, Vector3.one);
                mModelPic.gameObject.SetActive(true);
                mHint.gameObject.SetActive(true);
              
            }  
           
        }

    }

    public override void Fresh()
    {
        // Runs base.Fresh before re-applying data, so the empty-state choice is re-evaluated
        // against the current unplaced hero list.
        base.Fresh();

        SetData(data);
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
    /// 显示
    /// </summary>
    /// <param name="go"></param>
    private void ShowGiftShop(GameObject go)
    {
        int clicktype = gift.clicktype;
        // A Shop clicktype always opens the shop panel. Otherwise CheckSuitLimt decides: when
        // false, the shop opens; when true, the GiftShop or SuitShop branch runs. Any other
        // clicktype does nothing.
        if(clicktype==FormationClickType.Shop)
        {
            ShopController.getInstance().Setflay(2);
            ShopController.getInstance().InitUI();
        }
        else
        {
            if(ServiceManager.ServiceScene.GetMainRole().CheckSuitLimt())
            {
                if (clicktype == FormationClickType.GiftShop)
                {
                    // For GiftShop, a GetmNum of 0 shows a hint only when the num type is "0" and
                    // the pay channel is 0. A value of 1 opens the gift shop on the fourth id from
                    // GetAllGiftShopId. Any other value does nothing.
                    if (GameConfig.GetmNum() == 0)
                    {
                        if (CSharpRoot.Instance.GetNumType() == "0" && GameConfig.GetPayChannel() == 0)
                        {
                            MsgHintController.getInstance().Hint("暂时未开启第二个副将");
                        }
                    }
                    else if (GameConfig.GetmNum() == 1)
                    {
                        List<int> ids = ConfigManager.Instance.ChargeShopConfigClass.GetAllGiftShopId();

                        GiftShoppingController.getInstance().SetGiftShopTab(ids[3]);
                        GiftShoppingController.getInstance().InitUI();
                    }
                }
                else if(clicktype == FormationClickType.SuitShop)
                {
                    SuitgiftbagController.getInstance().InitUI();
                }
                
            }
            else
            {
                ShopController.getInstance().Setflay(2);
                ShopController.getInstance().InitUI();
            }
        }
    }
    private void ShowCard(GameObject go)
    {
        // While IsShow is true, add and icon clicks are ignored.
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

    private void GoHero()
    {
        ShopController.getInstance().Setflay(2);
        ShopController.getInstance().InitUI();
    }
    private void Cancel()
    {

    }

    public override void OnDestroy()
    {
        // Handlers are cleared before base teardown so no click reaches a destroyed item.
        RemoveListener();
        base.OnDestroy();
    }
}
