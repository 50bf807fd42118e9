/*
 * Per-character fight behaviour. SetCommandAttack requests a strike; Update then finds the nearest
 * living enemy and walks toward it with the NavMeshAgent. Once in range and cooled, it plays the
 * next of three chained attack animations and applies damage, then clears the command, so each
 * request yields one strike. Pausing, speed scaling and the win animation are handled here as
 * well.
 */
using UnityEngine;

/// <summary>
/// Knock-back distance passed with each strike to the target's SetDamageAction.
/// </summary>
public class FlyData
{
    public float distance;

    public FlyData(float _distance)
    {
        distance = _distance;
    }
}

public class RoleController : MonoBehaviour
{
    private int mId;
    /// <summary>
    /// 1 means an attack is requested; 0 means idle.
    /// </summary>
    private int mCommand;
    private bool mPause;
    private int mAttackIndex;
    /// <summary>
    /// Seconds left before the next strike may land; Update scales the countdown by mSpeed.
    /// </summary>
    private float mAttackCold;
    /// <summary>
    /// Current speed multiplier, kept so that SetSpeed can undo it.
    /// </summary>
    private float mSpeed = 1f;
    // The three strikes of the attack chain; the last one knocks the target further back.
    private FlyData[] mFlyDatas = new FlyData[] { new FlyData(0.2f), new FlyData(0.2f), new FlyData(1f) };

    public void SetId(int id)
    {
        mId = id;
    }

    public int GetId()
    {
        return mId;
    }

    public void ShowWuqiEffect(bool show)
    {
        transform.FindChild("wuqi").gameObject.SetActive(show);
    }

    public void SetCommandAttack()
    {
        mCommand = 1;
    }

    public void SetCommandNone()
    {
        mCommand = 0;
        GetComponent<NavMeshAgent>().Stop();
    }

    public void SetCommandPause()
    {
        mPause = true;
        SetCommandNone();
    }

    public void SetCommandResume()
    {
        mPause = false;
    }

    public bool IsPause()
    {
        // Also counts as paused while the whole game is paused or the fight is over.
        return mPause || IHelp.GetGamePause() || IHelp.GetFightOver();
    }

    public void SetSpeed(float speed)
    {
        // Divides out the old multiplier before applying the new one: a base speed of 4 at ×1
        // becomes 8 with SetSpeed(2), and SetSpeed(1) brings it back to 4.
        GetComponent<NavMeshAgent>().speed = GetComponent<NavMeshAgent>().speed / mSpeed * speed;
        mSpeed = speed;
    }

    public void PlayWinAction(VoidDelegate callback)
    {
        SetCommandNone();
        Animation anim = GetComponent<Animation>();
        anim.CrossFade("win");
        // The callback runs once the length of the win clip has passed.
        CSharpEnumerator.Instance.YieldReturn(anim.GetClip("win").length, callback);
    }

    public FlyData GetCurrentAttackFlyData(int index)
    {
        return mFlyDatas[index];
    }

    // The nearest living enemy of the heroes' side.
    public IFightModel FindEnemy()
    {
        // Stays null when no enemy is both alive and has a model, which makes Update drop the
        // command.
        IFightModel re = null;
        float min = float.MaxValue;
        foreach (IFightModel enemy in FightManager.GetInstance().GetEnemyModels())
        {
            if (enemy.IsDie() || enemy.GetModel() == null)
            {
                continue;
            }
            float d = (enemy.GetPosition() - transform.localPosition).magnitude;
            if (d < min)
            {
                min = d;
                re = enemy;
            }
        }
        return re;
    }

    // Walks toward the target until it is within distance, then strikes once the last strike has cooled.
    public bool Attack(IFightModel target, float distance, float cold)
    {
        // Out of range: the role keeps walking toward the target and reports no strike.
        if ((target.GetPosition() - transform.localPosition).magnitude > distance)
        {
            GetComponent<NavMeshAgent>().SetDestination(target.GetModel().transform.position);
            return false;
        }
        GetComponent<NavMeshAgent>().Stop();
        if (mAttackCold > 0f)
        {
            return false;
        }
        mAttackCold = cold;
        IFightModel self = FightManager.GetInstance().GetModelById(mId);
        GetComponent<Animation>().CrossFade("attack" + (mAttackIndex + 1));
        // Rolls 0 to 99, so crit 25 crits on 25 of the 100 rolls, and a crit doubles the damage.
        bool crit = Random.Range(0, 100) < self.crit;
        int damage = 0;
        // A roll below hurtmiss misses with 0 damage. Otherwise the damage is at least 1 before
        // doubling, so attack 30 against def 40 deals 1, or 2 on a crit.
        if (Random.Range(0, 100) >= target.hurtmiss)
        {
            damage = Mathf.Max(1, self.attack - target.def) * (crit ? 2 : 1);
        }
        target.SetDamageAction(transform.localPosition, -damage, crit, false, GetCurrentAttackFlyData(mAttackIndex));
        // Cycles 0, 1, 2, 0, which plays attack1 to attack3 with the matching knock-back.
        mAttackIndex = (mAttackIndex + 1) % mFlyDatas.Length;
        // Only strikes by camp 0 that deal damage count toward the combo.
        if (self.camp == 0 && damage > 0)
        {
            FightHeroController.getInstance().Combo();
        }
        return true;
    }

    void Update()
    {
        if (mAttackCold > 0f)
        {
            // The cooldown runs down even while the role is paused or idle.
            mAttackCold -= Time.deltaTime * mSpeed;
        }
        if (mCommand != 1 || IsPause() || FightManager.GetInstance().GetEnemyModels() == null)
        {
            return;
        }
        IFightModel target = FindEnemy();
        if (target == null)
        {
            SetCommandNone();
        }
        else if (Attack(target, 3f, 0.4f))
        {
            // One landed strike per SetCommandAttack.
            mCommand = 0;
        }
    }
}
