/*
 * Singleton controller for the backpack window, and the place where a collected piece is turned
 * into a hero or another item. SetPicecCompose looks up the piece's recipe, takes the pieces from
 * the main role, fires refresh events, then adds the result and opens the matching detail
 * controller. BackUIFrushType holds the integer codes sent with the "Event_UIReFresh" client
 * event.
 */
using UnityEngine;
using Force;

public class BackpackController : IController
{
    private BackpackController()
    {
    }

    private static BackpackController _self = null;
    public static BackpackController getInstance()
    {
        if (_self == null)
        {
            _self = new BackpackController();
        }
        return _self;
    }

    /// <summary>
    /// Dispatched on this controller's own event channel each time a piece is composed, with a null
    /// payload.
    /// </summary>
    public const string EventPieceCompose = "EventPieceCompose";


    public override int GetAnchor()
    {
        return UIGameInfo.ANCHOR_UPPER_CENTER;       
    }

    public override bool GetPop()
    {
        return true;
    }

    public override int  GetPopEffect()
    {
        return UIPopEffect.Nothing;
    }

    public override Vector3 GetOffset()
    {
        return Vector3.zero;
    }

    public override string GetUIPath()
    {
        return "force/ui/backpackui/backpackui";
    }

    public void InitUi()
    {
        if (GetUIInited)
        {
            return;
        }
        UIBackpack uiLay1Script = new UIBackpack();
        InitUI(uiLay1Script);
    }
    public override void DestroyUI()
    {
        base.DestroyUI();
    }
    /// <summary>
    /// Looks up the recipe by the piece's itemid, removes data.piecenum copies of data.pieceid from
    /// the main role, then adds data.composeid as a hero (type 1) or as one item (any other type).
    /// The detail controller gets type 2 and the new object before InitUi opens it.
    /// </summary>
    public void SetPicecCompose(ItemObject piece)
    {
       
        PieceData data = ConfigManager.Instance.RecipeidConfigClass.GetData(piece.itemid);
        ServiceManager.ServiceScene.GetMainRole().DelItem(data.pieceid, data.piecenum);
        getInstance().DispatchEvent(EventPieceCompose, null);
        // Both refresh events go out before the new hero or item is added, so listeners see the
        // backpack with the pieces already removed but without the result yet.
        IClientEventManager.ClientDispatcher.DispatchEvent("Event_UIReFresh", BackUIFrushType.Type_Piece);
         if (data.type==1)
        {
            NpcObject no = ServiceManager.AddNPC(data.composeid);
            HeroDetailController.getInstance().SetType(2);
            HeroDetailController.getInstance().SetData(no);
            HeroDetailController.getInstance().InitUi();
        }
        //合成宝石
        else
        {
            ItemObject io = ServiceManager.AddItem(data.composeid, 1);
            EquitmentDetailController.getInstance().SetType(2);
            EquitmentDetailController.getInstance().SetData(io);
            EquitmentDetailController.getInstance().InitUi();
        }
        
    }
}

/// <summary>
/// Integer codes passed as the payload of "Event_UIReFresh" to say which part of the backpack UI
/// changed; SetPicecCompose sends Type_Piece.
/// </summary>
public class BackUIFrushType
{
    public const int Type_All = 100;
    public const int Type_Hero = 1;
    public const int Type_Equip = 2;
    public const int Type_Gem = 3;
    public const int Type_Porp = 4;
    public const int Type_Piece = 5;
    public const int Type_GetCoin = 10;
    public const int Type_GetGold = 11;
    public const int Type_GetVip = 12;
    public const int Type_GetHero = 13;
    public const int Type_GetEquip = 14;
}
