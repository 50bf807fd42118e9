using System.Collections.Generic;

public class EnemyHintInstance : IMonoBase
{
    private List<EnemyHint> mHints;

    public void Init()
    {
        mHints = new List<EnemyHint>();
    }

    public void Add(EnemyHint hint)
    {
        mHints.Add(hint);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mHints.Clear();
    }
}
