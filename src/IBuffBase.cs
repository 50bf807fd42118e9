/*
 * A timed buff on a fight model. Begin hangs its effect on the target's model and, for type 1,
 * raises the controller's speed. OnUpdate, called each frame by the owner, counts the time down
 * except while the game is paused. When time runs out it destroys the effect, resets the speed for
 * type 1 and returns false so the owner drops the buff.
 */
using UnityEngine;

public class IBuffBase
{
    public int type;
    public float time;
    public GameObject effect;
    public IFightModel target;

    public static IBuffBase CreateBuff(int type, float time, GameObject effect, IFightModel target)
    {
        IBuffBase re = new IBuffBase();
        re.type = type;
        re.time = time;
        re.effect = effect;
        re.target = target;
        return re;
    }

    // Type 1 is the speed-up: the target moves and strikes 1.5 times as fast while its effect shows.
    public void Begin()
    {
        effect.transform.parent = target.GetModel().transform;
        effect.transform.localPosition = Vector3.zero;
        if (type == 1)
        {
            target.GetController().SetSpeed(1.5f);
        }
    }

    public bool OnUpdate()
    {
        if (IHelp.GetGamePause())
        {
            return true;
        }
        time -= Time.deltaTime;
        if (time > 0f)
        {
            return true;
        }
        Object.Destroy(effect);
        // The controller is null once the model has been destroyed, so the speed reset is skipped
        // then.
        if (type == 1 && target.GetController() != null)
        {
            target.GetController().SetSpeed(1f);
        }
        return false;
    }
}
