/*
 * Keeps the live enemy hints, updating each per frame and destroying the hint object of any enemy
 * that died or lost its model. On destroy it removes all hint objects. Init must run before Add or
 * Update, since it creates the list.
 */
using System.Collections.Generic;
using UnityEngine;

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

    public override void Update()
    {
        // Walks backward so RemoveAt does not shift the next unvisited hint into a skipped index.
        for (int i = mHints.Count - 1; i >= 0; i--)
        {
            if (mHints[i].target.IsDie() || mHints[i].target.GetModel() == null)
            {
                Object.Destroy(mHints[i].hint);
                mHints.RemoveAt(i);
                continue;
            }
            mHints[i].OnUpdate();
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        foreach (EnemyHint hint in mHints)
        {
            Object.Destroy(hint.hint);
        }
        mHints.Clear();
    }
}
