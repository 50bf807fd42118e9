/*
 * Lazily created single controller for the fight skill screen. Unlike the pause and relive
 * screens, it reports GetPop as false. SetIFightSkillData stores the caster, skill id, name, model
 * path and flag, which the view reads back through the getters. ReleaseSkill passes the stored id
 * and caster to FightSkillManager.PlayBehavior, so the data must be set before a release. OnUpdate
 * forwards ticks to the view only while the view exists.
 */
using UnityEngine;

public class FightSkillController : IController
{
    private FightSkillController()
    {
    }

    private static FightSkillController _self = null;
    public static FightSkillController getInstance()
    {
        if (_self == null)
        {
            _self = new FightSkillController();
        }
        return _self;
    }

    private UIFightSkill mUI;
    private IFightModel mModel;
    private int mSkillId;
    private string mSkillName;
    private string mModelPath;
    private bool mIsOcc;

    public override int GetAnchor()
    {
        return 4;
    }

    public override bool GetPop()
    {
        return false;
    }

    public override int GetPopEffect()
    {
        return 0;
    }

    public override Vector3 GetOffset()
    {
        return Vector3.zero;
    }

    public override string GetUIPath()
    {
        return "force/ui/fightherosui/fightskillui";
    }

    public void InitUI()
    {
        if (GetUIInited == true)
        {
            return;
        }
        mUI = new UIFightSkill();
        base.InitUI(mUI);
    }

    /// <summary>
    /// The values stay until the next call. DestroyUI clears only the view, so they survive a close
    /// and reopen.
    /// </summary>
    public void SetIFightSkillData(IFightModel model, int skillId, string skillName, string modelPath, bool isOcc)
    {
        mModel = model;
        mSkillId = skillId;
        mSkillName = skillName;
        mModelPath = modelPath;
        mIsOcc = isOcc;
    }

    public string GetSkillName()
    {
        return mSkillName;
    }

    public bool GetIsOcc()
    {
        return mIsOcc;
    }

    public string GetModelPath()
    {
        return mModelPath;
    }

    public void OnUpdate()
    {
        if (mUI != null)
        {
            mUI.OnUpdate();
        }
    }

    public void ReleaseSkill()
    {
        FightSkillManager.GetInstance().PlayBehavior(mSkillId, mModel);
    }

    public override void DestroyUI()
    {
        mUI = null;
        base.DestroyUI();
    }
}
