using UnityEngine;

public class IFightModel
{
    public int camp;
    public int boss;
    public int id;
    public int heroId;
    public int state;
    public int currentHp;
    public int maxHp;
    public int attack;
    public int def;
    public int crit;
    public int hurtmiss;
    public GameObject mModel;
    public RoleController mController;

    public static IFightModel CreateModel(int camp, int isBoss, int id, int npcId, int hp, int attack, int def, int crit, int hurtmiss, GameObject model)
    {
        IFightModel re = new IFightModel();
        re.camp = camp;
        re.boss = isBoss;
        re.id = id;
        re.heroId = npcId;
        re.currentHp = hp;
        re.maxHp = hp;
        re.attack = attack;
        re.def = def;
        re.crit = crit;
        re.hurtmiss = hurtmiss;
        re.mModel = model;
        re.mController = model.GetComponent<RoleController>();
        return re;
    }

    public bool IsDie()
    {
        return state == 500;
    }

    public void SetState(int _state)
    {
        state = _state;
    }

    public GameObject GetModel()
    {
        return mModel;
    }

    public RoleController GetController()
    {
        return mController;
    }

    public Vector3 GetPosition()
    {
        return mModel.transform.localPosition;
    }

    public void SetPosition(Vector3 pos)
    {
        mModel.transform.localPosition = pos;
    }

    public void HideModel()
    {
        mModel.SetActive(false);
    }

    public void ShowModel()
    {
        mModel.SetActive(true);
    }

    public void ShowBigModel()
    {
        throw new System.NotImplementedException();
    }

    public void ShowLittleModel()
    {
        throw new System.NotImplementedException();
    }

    public void HideHpBar()
    {
        throw new System.NotImplementedException();
    }

    public void ReLive()
    {
        throw new System.NotImplementedException();
    }

    public void AddHp(int hp)
    {
        throw new System.NotImplementedException();
    }

    public void AddMp()
    {
        throw new System.NotImplementedException();
    }

    public void AddBuff(IBuffBase buff)
    {
        throw new System.NotImplementedException();
    }

    public void SetDamageAction(Vector3 pos, int damage, bool crit, bool skill, FlyData fly)
    {
        throw new System.NotImplementedException();
    }

    public void Destroy()
    {
        if (mModel != null)
        {
            Object.Destroy(mModel);
        }
        mModel = null;
        mController = null;
    }
}
