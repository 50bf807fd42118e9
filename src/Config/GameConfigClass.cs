/*
 * Level-up rows from the upgrade table, each with an optional gift event, plus key and value
 * settings from the gameconfig table, loaded at the same time. GetUpdateCost returns the row for a
 * type and level, or null.
 */
using System.Collections.Generic;

public class UpGradeEventData
{
    public int checktype;
    public int gifttype;
    public int giftid;

    public int GetGiftType { get { return gifttype; } }

    public int GetGiftId { get { return giftid; } }

    public void CheckLevelGift(int type)
    {
        // Example: a row with checktype 2 and gifttype 1 opens the level-up reward UI on
        // CheckLevelGift(2) but not on CheckLevelGift(1).
        if (gifttype != 0 && checktype == type) {
            UpGradeRewardController.getInstance().SetUpGradeEvent(this);
            UpGradeRewardController.getInstance().InitUI();
        }
    }
}

public class UpGradeData
{
    public int type;
    public int level;
    public int coin;
    public int gold;
    public UpGradeEventData upgradeEvent;
}

public class GameConfigValue
{
    public string key;
    public int value;
}

public class GameConfigClass : BaseConfigClass<UpGradeData>
{
    List<GameConfigValue> mValues;

    protected override string Table { get { return "upgrade"; } }

    protected override void OnLoad()
    {
        foreach (UpGradeData row in mRows) {
            if (row.upgradeEvent == null) {
                // An empty event has gifttype 0, so calling CheckLevelGift on it opens nothing.
                row.upgradeEvent = new UpGradeEventData();
            }
        }
        mValues = Load<GameConfigValue>("gameconfig");
    }

    public UpGradeData GetUpdateCost(int type, int level)
    {
        return Rows().Find(r => r.type == type && r.level == level);
    }

    public int GetBabyId()
    {
        // mValues is filled only in OnLoad, so the table is configured first.
        Config();
        return mValues.Find(v => v.key == "babyid").value;
    }
}
