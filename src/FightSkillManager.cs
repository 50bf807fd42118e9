using UnityEngine;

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

    public void Init()
    {
        throw new System.NotImplementedException();
    }

    public void PlayEffect(Vector3 pos, Transform parent, string path)
    {
        throw new System.NotImplementedException();
    }

    public void PlayBehavior(int skillId, IFightModel model)
    {
        throw new System.NotImplementedException();
    }

    public void Unload()
    {
        throw new System.NotImplementedException();
    }
}
