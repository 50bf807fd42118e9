/*
 * Lazily created singleton that pops floating combat numbers under UI Root. Init must run before
 * ShowLabel, because each label is parented to the Transform that Init found.
 */
using UnityEngine;

public class BattleLabelManager
{
    private static BattleLabelManager _self = null;
    public static BattleLabelManager Instance
    {
        get
        {
            if (_self == null)
            {
                _self = new BattleLabelManager();
            }
            return _self;
        }
    }

    private Transform mParent;

    public void Init()
    {
        mParent = GameObjectTool.Find("UI Root").transform;
    }

    // A damage or heal number over the model, gone after a second.
    public void ShowLabel(Vector3 pos, int num, bool crit)
    {
        GameObject go = GameObjectTool.Instantiate(IResManager.Instance.GetRes("force/ui/battlelabel/numlabel", "numlabel"));
        go.transform.parent = mParent;
        // The model's world point goes through IHelp.Pos3Dto2D before the label is placed.
        go.transform.position = IHelp.Pos3Dto2D(pos);
        // Critical hits are drawn at 1.5 times the normal size.
        go.transform.localScale = crit ? Vector3.one * 1.5f : Vector3.one;
        // Positive numbers gain a '+' and negatives keep their own minus: 25 gives "+25", -25
        // gives "-25", and 0 gives "0".
        go.GetComponent<UILabel>().text = (num > 0 ? "+" : string.Empty) + num;
        go.AddComponent<DelayAddPool>().DelayTime = 1f;
    }
}
