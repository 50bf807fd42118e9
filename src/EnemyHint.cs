/*
 * Pairs an enemy's fight model with an indicator object and shows the indicator only while the
 * enemy lies outside the camera view.
 */
using UnityEngine;

public class EnemyHint
{
    public IFightModel target;
    public GameObject hint;

    public static EnemyHint CreatHint(int isBoss, IFightModel target, GameObject hint, Vector3 angles)
    {
        EnemyHint re = new EnemyHint();
        re.target = target;
        re.hint = hint;
        return re;
    }

    // The hint shows while its enemy is off the screen.
    public void OnUpdate()
    {
        Vector3 pos = IHelp.GetMainCamera().WorldToScreenPoint(target.GetModel().transform.position);
        // z at or below 0 means the point is behind the camera; a point at x 1200 on a 1080-wide
        // screen also shows the hint.
        bool show = pos.z <= 0f || pos.x < 0f || pos.x > Screen.width || pos.y < 0f || pos.y > Screen.height;
        // SetActive is called only when the state changes.
        if (hint.activeSelf != show)
        {
            hint.SetActive(show);
        }
    }
}
