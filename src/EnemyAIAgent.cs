using UnityEngine;

public class EnemyAIAgent : MonoBehaviour
{
    private RoleController mTarget;
    private float mAttackDistance;

    public void SetTarget(RoleController target)
    {
        mTarget = target;
    }

    public void SetAttackDistance(float distance)
    {
        mAttackDistance = distance;
    }
}
