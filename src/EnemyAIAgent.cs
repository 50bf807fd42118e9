/*
 * Per-frame AI for an enemy: it reads its own RoleController, checks the fight model of the target
 * set earlier, and either clears its command or attacks within the distance set earlier.
 */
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

    // Goes for its target and strikes it every 1.5 s while within attack distance.
    void Update()
    {
        RoleController self = GetComponent<RoleController>();
        if (mTarget == null || self.IsPause())
        {
            return;
        }
        // The target is fetched again by id from FightManager every frame, so a model no longer in
        // the fight reads as null.
        IFightModel target = FightManager.GetInstance().GetModelById(mTarget.GetId());
        if (target == null || target.IsDie() || target.GetModel() == null || !target.GetModel().activeSelf)
        {
            // A dead, missing or hidden target clears the command but keeps mTarget, so attacks
            // resume if that model becomes active again.
            self.SetCommandNone();
            return;
        }
        self.Attack(target, mAttackDistance, 1.5f);
    }
}
