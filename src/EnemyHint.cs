using UnityEngine;

public class EnemyHint
{
    public int isBoss;
    public IFightModel target;
    public GameObject hint;
    public Vector3 angles;

    public static EnemyHint CreatHint(int isBoss, IFightModel target, GameObject hint, Vector3 angles)
    {
        EnemyHint re = new EnemyHint();
        re.isBoss = isBoss;
        re.target = target;
        re.hint = hint;
        re.angles = angles;
        return re;
    }
}
