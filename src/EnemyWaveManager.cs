/*
 * Singleton that steps a fight through enemy waves, set up either from a mission's "|"-separated
 * wave text or from a label mission's rounds. NextWave advances the counter, turns the wave into
 * npc-id and door pairs, creates each door once and each enemy, then updates the fight UI; a call
 * past the last wave wins the fight. One Init must come before NextWave, and Unload resets all
 * state.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyWaveManager
{
    private static EnemyWaveManager _self = null;
    public static EnemyWaveManager GetInstance()
    {
        if (_self == null)
        {
            _self = new EnemyWaveManager();
        }
        return _self;
    }

    /// <summary>
    /// Each Init sets exactly one of mWaves and mRounds; NextWave reads the wave text when mWaves
    /// is non-null and the rounds otherwise.
    /// </summary>
    private List<string> mWaves;
    private Dictionary<int, LabelRoundData> mRounds;
    private int mCurrentWave;
    private int mMaxWave;

    public void Init(string enemy)
    {
        mWaves = new List<string>();
        // Empty pieces are dropped, so "a||b|" gives two waves.
        string[] waves = enemy.Split('|');
        for (int i = 0; i < waves.Length; i++)
        {
            if (waves[i] != string.Empty)
            {
                mWaves.Add(waves[i]);
            }
        }
        mRounds = null;
        mCurrentWave = 0;
        mMaxWave = mWaves.Count;
    }

    public void Init(Dictionary<int, LabelRoundData> rounds)
    {
        mWaves = null;
        mRounds = rounds;
        mCurrentWave = 0;
        // NextWave indexes mRounds by wave number, so round keys must run 1 to Count.
        mMaxWave = rounds.Count;
    }

    public int GetCurrentWave()
    {
        return mCurrentWave;
    }

    public int GetMaxWave()
    {
        return mMaxWave;
    }

    // Opens the next wave's doors and spawns its enemies ("wave;npcId_door,..." or a label round,
    // whose enemies take the doors in turn); after the last wave the fight is won.
    public void NextWave()
    {
        // With 3 waves, the fourth call wins; with no waves, or after Unload, the first call wins.
        if (mCurrentWave >= mMaxWave)
        {
            FightManager.GetInstance().FightWin();
            return;
        }
        // Incremented first, so wave numbers run from 1 and mWaves is read at mCurrentWave - 1.
        mCurrentWave++;
        List<int[]> enemys = new List<int[]>();
        if (mWaves != null)
        {
            // Only the part after the first ";" is read: "1;1001_2,1002_3" gives npc 1001 at door
            // 2 and npc 1002 at door 3.
            foreach (string e in mWaves[mCurrentWave - 1].Split(';')[1].Split(','))
            {
                string[] p = e.Split('_');
                enemys.Add(new int[] { int.Parse(p[0]), int.Parse(p[1]) });
            }
        }
        else
        {
            List<LabelEnemyData> list = mRounds[mCurrentWave].enemys;
            for (int i = 0; i < list.Count; i++)
            {
                // Doors cycle 1 to 5 by list position, so the sixth enemy uses door 1 again.
                enemys.Add(new int[] { list[i].id, i % 5 + 1 });
            }
        }
        List<int> doors = new List<int>();
        foreach (int[] e in enemys)
        {
            // Each door is created once per wave even when several enemies share it.
            if (!doors.Contains(e[1]))
            {
                doors.Add(e[1]);
                EnemyDoor door = new EnemyDoor();
                door.pos = e[1];
                FightManager.GetInstance().CreatDoor(door).AddComponent<DelayAddPool>();
            }
            FightManager.GetInstance().CreateEnemy(e[0], e[1]);
        }
        // UI updates run only when the fight panel is built, and the round display only for label
        // rounds.
        if (FightHeroController.getInstance().GetUIInited)
        {
            FightHeroController.getInstance().ChangeWave();
            if (mRounds != null)
            {
                FightHeroController.getInstance().ShowRound();
            }
        }
    }

    public void CreateEnemyEffect(int creator, int isBoss)
    {
        FightManager.GetInstance().PlayCreateEnemyEffect(creator, isBoss);
    }

    public void Unload()
    {
        mWaves = null;
        mRounds = null;
        mCurrentWave = 0;
        mMaxWave = 0;
    }
}
