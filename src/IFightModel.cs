/*
 * One fighter in a battle, holding its stats, its scene model and RoleController, an overhead HP
 * bar and its buffs. Damage, heals and revival change currentHp and then call ChangeHud, which
 * forwards the HP to the boss bar, or to the hero HUD for camp 3 and the main role. State 500
 * means dead: SetDamageAction sets it when HP reaches 0, removes the fighter from FightManager and
 * destroys the model for camps 1 and 2. OnUpdate, run each frame by its owner, scales the HP bar
 * and expires buffs.
 */
using UnityEngine;
using System.Collections.Generic;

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
    private GameObject mHpBar;
    /// <summary>
    /// Buffs still running; OnUpdate drops each one whose own OnUpdate returns false.
    /// </summary>
    private List<IBuffBase> mBuffs = new List<IBuffBase>();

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

    /// <summary>
    /// SetDamageAction sets 500 at death and ReLive sets 0.
    /// </summary>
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
        mModel.transform.localScale = Vector3.one;
    }

    // A hero that is not controlled waits small and out of the field until it is switched in.
    public void ShowLittleModel()
    {
        mModel.transform.localScale = Vector3.one * 0.5f;
        HideModel();
    }

    public void CreateHpBar()
    {
        // The bar is a child of the model, 2.5 units above its origin, so it moves and is
        // destroyed with the model.
        mHpBar = GameObjectTool.Instantiate(IResManager.Instance.GetRes("force/model/hp", "hp"));
        mHpBar.name = "hp";
        mHpBar.transform.parent = mModel.transform;
        mHpBar.transform.localPosition = new Vector3(0f, 2.5f, 0f);
    }

    public void HideHpBar()
    {
        if (mHpBar != null)
        {
            mHpBar.SetActive(false);
        }
    }

    public void ReLive()
    {
        // State 0 and full HP make IsDie false again, so heals and damage apply once more.
        state = 0;
        currentHp = maxHp;
        mController.SetCommandResume();
        // Only camp 3 models and the main role are shown again with the revive effect.
        if (camp == 3 || this == FightManager.GetInstance().GetMainRole())
        {
            ShowModel();
            FightSkillManager.GetInstance().PlayEffect(GetPosition(), mModel.transform.parent, "force/effect/fuhuo");
        }
        ChangeHud();
    }

    public void AddHp(int hp)
    {
        if (IsDie())
        {
            return;
        }
        // The heal is capped at maxHp: 900 of 1000 plus 300 gives 1000, though the label still
        // shows 300.
        currentHp = Mathf.Min(maxHp, currentHp + hp);
        BattleLabelManager.Instance.ShowLabel(GetPosition(), hp, false);
        FightSkillManager.GetInstance().PlayEffect(GetPosition(), mModel.transform.parent, "force/effect/red");
        ChangeHud();
    }

    public void AddMp()
    {
        FightSkillManager.GetInstance().PlayEffect(GetPosition(), mModel.transform.parent, "force/effect/blue");
    }

    public void AddBuff(IBuffBase buff)
    {
        mBuffs.Add(buff);
        buff.Begin();
    }

    // Damage comes negative; a model whose HP reaches 0 dies and is reported to the fight.
    public void SetDamageAction(Vector3 pos, int damage, bool crit, bool skill, FlyData fly)
    {
        // A dead fighter, or one whose model was destroyed, takes no further damage.
        if (IsDie() || mModel == null)
        {
            return;
        }
        // HP never goes below zero. Example: 120 HP with damage -150 gives 0, not -30.
        currentHp = Mathf.Max(0, currentHp + damage);
        BattleLabelManager.Instance.ShowLabel(GetPosition(), damage, crit);
        // Knockback pushes the model fly.distance along the line from pos to it. A hit from
        // exactly its own position has no direction, so the model is not pushed.
        Vector3 away = GetPosition() - pos;
        if (fly != null && away.magnitude > 0f)
        {
            SetPosition(GetPosition() + away / away.magnitude * fly.distance);
        }
        if (skill)
        {
            FightSkillManager.GetInstance().PlayEffect(GetPosition(), mModel.transform.parent, "force/effect/beattack");
        }
        ChangeHud();
        // A living fighter stops here; the rest runs only once, because IsDie blocks every later
        // call.
        if (currentHp > 0)
        {
            return;
        }
        SetState(500);
        mController.SetCommandNone();
        if (boss == 1)
        {
            FightManager.GetInstance().SetBossDie(true);
            FightSoundManager.Instance.PlaySound("force/sound/bossdie");
            FightSkillManager.GetInstance().PlayEffect(GetPosition(), mModel.transform.parent, "force/effect/baozhaboss");
            FightHeroController.getInstance().HideBossHp();
        }
        // The fighter leaves the fight's list before camp 1 and 2 models are destroyed; other
        // camps keep their model for ReLive.
        FightManager.GetInstance().RemoveFightModel(this);
        if (camp == 1 || camp == 2)
        {
            Destroy();
        }
    }

    private void ChangeHud()
    {
        if (boss == 1)
        {
            FightHeroController.getInstance().ChangeBossHp(currentHp);
        }
        else if (camp == 3 || this == FightManager.GetInstance().GetMainRole())
        {
            FightHeroController.getInstance().ChangeHp(currentHp, camp == 3);
            if (camp == 0)
            {
                // Danger shows at or below 30% HP: 300 of 1000 shows it, 301 does not.
                FightHeroController.getInstance().ShowDanger(currentHp <= maxHp * 0.3f);
            }
        }
    }

    // Per frame: the HP bar follows the HP, and buffs run out.
    public void OnUpdate()
    {
        if (mHpBar != null)
        {
            // The bar's width is the HP fraction, so 250 of 1000 scales it to 0.25.
            mHpBar.transform.FindChild("bar").localScale = new Vector3((float)currentHp / maxHp, 1f, 1f);
        }
        // The loop runs backward so that RemoveAt does not skip the next buff.
        for (int i = mBuffs.Count - 1; i >= 0; i--)
        {
            if (!mBuffs[i].OnUpdate())
            {
                mBuffs.RemoveAt(i);
            }
        }
    }

    public void Destroy()
    {
        if (mModel != null)
        {
            Object.Destroy(mModel);
        }
        // Null references make later damage calls return early and let ModelStateInstance drop
        // this fighter.
        mModel = null;
        mController = null;
    }
}
