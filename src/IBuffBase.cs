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
}
