/*
 * Shows a partner formation slot whose data is a boxed integer occupation id rather than an
 * NpcObject. CreatItem stores position and root, and Init binds one click handler on the whole
 * root, so that handler decides by data what to do. SetData draws the occupation's frame and icon
 * for an id above zero. For a zero, negative or null value it shows the add picture. OnDestroy
 * clears the root handler before base teardown.
 */
using UnityEngine;

/// <summary>
/// 伙伴选择
/// </summary>
public class ParnterFormationItem : FormationItem
{
    public ParnterFormationItem()
    {

    }

    public static ParnterFormationItem CreatItem(int _position, GameObject _root)
    {
        ParnterFormationItem item = new ParnterFormationItem();
        item.Position = _position;
        item.root = _root;
        item.Init();
      
        return item;
    }

    public override void SetData(object _data)
    {
        base.SetData(_data);
        if (data != null)
        {
            // Unboxing cast, so a non-null value must be a boxed int.
            int occid = (int)data;

            // An id of zero or below is shown as empty, the same as null data.
            if (occid > 0)
            {
                OccData occ = ConfigManager.Instance.OccConfigClass.GetOccData(occid);
                Debug.LogError("set Occ item id :" + occid);
                mFrame.spriteName = LHelp.GetFrameSpriteNameByQuality(occ.quality);
                mFrameBack.spriteName = LHelp.GetFrameBackSpriteNameByQuality(occ.quality);
                mIcon.ClearData();
                mIcon.SetData(occ.icon, Vector3.one);
                mIcon.gameObject.SetActive(true);
                addpic.SetActive(false);
            }
            else
            {
                mIcon.gameObject.SetActive(false);
                addpic.SetActive(true);
                }
        }
        else
        {
            mIcon.gameObject.SetActive(false);
            addpic.SetActive(true);
        }
    }

    public override void Init()
    {
        base.Init();
        RisEventListener();
    }

    private void RisEventListener()
    {
        UIEventListener.Get(root).onClick = ShowFormationInfo;
    }

    private void RemoveListener()
    {
        UIEventListener.Get(root).onClick = null;
    }

    /// <summary>
    /// 更换伙伴
    /// </summary>
    /// <param name="go"></param>
    private void ShowFormationInfo(GameObject go)
    {
        if (IsShow)
        {
            return;
        }
        // Any non-null value, even an id of 0 that is drawn as empty, dispatches "ChangeHeroData"
        // rather than "ShowCard".
        if (data != null)
        {
            //当前为已拥有伙伴，也切换
            TeamFormationController.getInstance().DispatchEvent("ChangeHeroData", Position);
        }
        else
        {
            //选择伙伴
            if (ServiceManager.ServiceScene.GetMainRole().GetOccs().Count > 0)
            {
                TeamFormationController.getInstance().DispatchEvent("ShowCard", Position);
            }
            else
            {
                Debug.LogError("当前伙伴不足");
            }
        }
    }


    public override void OnDestroy()
    {
        RemoveListener();
        base.OnDestroy();
    }
}
