using UnityEngine;
using System.Collections.Generic;

public class FightSkillManager
{
    private static FightSkillManager _self = null;
    public static FightSkillManager GetInstance()
    {
        if (_self == null)
        {
            _self = new FightSkillManager();
        }
        return _self;
    }

    private Transform mContainer;

    public void Init()
    {
        mContainer = FightManager.GetInstance().GetContainer();
    }

    // An effect plays where it is put and goes back to the pool after a while.
    public void PlayEffect(Vector3 pos, Transform parent, string path)
    {
        GameObject go = GameObjectTool.Instantiate(IResManager.Instance.GetRes(path, ComTool.GetABNameByPath(path)));
        go.transform.parent = parent;
        go.transform.localPosition = pos;
        go.AddComponent<DelayAddPool>();
    }

    // A hero's skill: its cast effect on the caster, then a hit of three times its attack on every enemy.
    public void PlayBehavior(int skillId, IFightModel model)
    {
        SkillData skilldata = ConfigManager.Instance.SkillConfigClass.GetSkillData(skillId);
        PlayEffect(model.GetPosition(), mContainer, skilldata.warning);
        FightSoundManager.Instance.PlaySound(skilldata.sound);
        foreach (IFightModel enemy in new List<IFightModel>(FightManager.GetInstance().GetEnemyModels()))
        {
            if (enemy.IsDie() || enemy.GetModel() == null)
            {
                continue;
            }
            PlayEffect(enemy.GetPosition(), mContainer, skilldata.effect);
            enemy.SetDamageAction(model.GetPosition(), -model.attack * 3, false, true, model.GetController().GetCurrentAttackFlyData(2));
        }
    }

    public void Unload()
    {
        mContainer = null;
    }
}
