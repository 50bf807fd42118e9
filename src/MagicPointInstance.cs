/*
 * Healing pickups in a fight. CreatPoint places one at a random enemy spawn. Each frame, Update
 * heals the main hero and removes every pickup within 1.5 units of him; it skips this while
 * paused, after the fight or when he is dead. Init must run before either method, since it creates
 * the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class MagicPointInstance : IMonoBase
{
    private List<GameObject> mPoints;

    public void Init()
    {
        mPoints = new List<GameObject>();
    }

    // A point appears at one of the enemy doors; the controlled hero who reaches it is healed by a fifth of his HP.
    public void CreatPoint()
    {
        GameObject go = GameObjectTool.Instantiate(IResManager.Instance.GetRes("force/effect/labeleffects/point", "point"));
        go.name = "point";
        go.transform.parent = FightManager.GetInstance().GetContainer();
        // Random.Range with ints excludes the top, so the spawn is one of EnemyCreater_1 to
        // EnemyCreater_5.
        go.transform.localPosition = GameObjectTool.Find("FightContainer/EnemyCreater_" + Random.Range(1, 6)).transform.localPosition;
        mPoints.Add(go);
    }

    public override void Update()
    {
        IFightModel hero = FightManager.GetInstance().GetMainHero();
        if (hero == null || hero.IsDie() || IHelp.GetGamePause() || IHelp.GetFightOver())
        {
            return;
        }
        for (int i = mPoints.Count - 1; i >= 0; i--)
        {
            if ((mPoints[i].transform.localPosition - hero.GetPosition()).magnitude < 1.5f)
            {
                // The fifth uses integer division: maxHp 1003 heals 200.
                hero.AddHp(hero.maxHp / 5);
                Object.Destroy(mPoints[i]);
                mPoints.RemoveAt(i);
            }
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        foreach (GameObject go in mPoints)
        {
            Object.Destroy(go);
        }
        mPoints.Clear();
    }
}
