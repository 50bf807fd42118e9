using System.Collections.Generic;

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

    private List<string> mWaves;
    private Dictionary<int, LabelRoundData> mRounds;
    private int mCurrentWave;
    private int mMaxWave;

    public void Init(string enemy)
    {
        mWaves = new List<string>();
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

    public void NextWave()
    {
        throw new System.NotImplementedException();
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
