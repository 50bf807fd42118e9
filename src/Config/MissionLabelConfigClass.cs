/*
 * Loads label missions and attaches to each the rounds from labelround, keyed by round number,
 * after turning each round's comma-separated enemy ids into LabelEnemyData entries in order.
 */
using System.Collections.Generic;

public class LabelEnemyData
{
    public int id;
}

public class LabelRoundData
{
    public int label;
    public int round;
    public int fight_time;
    public float delay_time;
    public string reward;
    public string enemy;
    public List<LabelEnemyData> enemys = new List<LabelEnemyData>();
}

public class LabelMissionData
{
    public int id;
    public string map;
    public int sceneType;
    public int rolecreate;
    public Dictionary<int, LabelRoundData> mRounds = new Dictionary<int, LabelRoundData>();
}

public class MissionLabelConfigClass : BaseConfigClass<LabelMissionData>
{
    protected override string Table { get { return "label"; } }

    protected override void OnLoad()
    {
        foreach (LabelRoundData round in Load<LabelRoundData>("labelround")) {
            // enemy "101,102" gives two enemies in that order; an empty or non-number entry makes
            // int.Parse throw.
            foreach (string id in round.enemy.Split(',')) {
                LabelEnemyData enemy = new LabelEnemyData();
                enemy.id = int.Parse(id);
                round.enemys.Add(enemy);
            }
            // A round whose label matches no mission leaves Find with null and throws here; a
            // repeated round number replaces the earlier round.
            mRows.Find(r => r.id == round.label).mRounds[round.round] = round;
        }
    }

    public LabelMissionData GetData(int id)
    {
        return Rows().Find(r => r.id == id);
    }
}
