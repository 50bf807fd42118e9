using UnityEngine;

public class BabyAIAgent : MonoBehaviour
{
    private RoleController mLeader;
    private float mTimeForAttack;
    private float mAttackDistance;

    // The agent fights with the distance and attack time it is given; these tuning values go unused.
    public void SetAIData(int a, int b, int c, int d, int e, int f, int g, int h)
    {
    }

    public void SetLeader(RoleController leader)
    {
        mLeader = leader;
    }

    public void SetTimeForAttack(float time)
    {
        mTimeForAttack = time;
    }

    public void SetAttackDistance(float distance)
    {
        mAttackDistance = distance;
    }

    // Fights the nearest enemy; with none left it follows its leader.
    void Update()
    {
        RoleController self = GetComponent<RoleController>();
        if (mLeader == null || self.IsPause())
        {
            return;
        }
        IFightModel enemy = self.FindEnemy();
        if (enemy != null)
        {
            self.Attack(enemy, mAttackDistance, mTimeForAttack);
        }
        else if ((mLeader.transform.position - transform.position).magnitude > 2f)
        {
            GetComponent<NavMeshAgent>().SetDestination(mLeader.transform.position);
        }
    }
}
