/*
 * Loads sub-missions from the mission table and chapters from the same name with "chapter"
 * appended, then expands each sub-mission's semicolon-separated text fields into dictionaries and
 * attaches it to its chapter's list. Lookups go by chapter and section, by chapter id, or count
 * the chapters from 1. Because Table is virtual, a subclass runs all of this on another table
 * pair.
 */
using System.Collections.Generic;

public class MStoryData
{
    public int storyid;
}

public class MEnemyInfoData
{
    public int npcid;
    public string desc;

    public void ShowEnemyInfo()
    {
        NpcData npc = ConfigManager.Instance.NpcConfigClass.GetNpcData(npcid);
        MsgHintController.getInstance().Hint(npc.name + " " + desc);
    }
}

public class SubMissionData
{
    public int chapter;
    public int section;
    public int no;
    public string name;
    public string map;
    public int sceneType;
    public int rolecreate;
    public int fight_time;
    public int drop_gold;
    public string enemy;
    public string try_obj;
    public int try_baby;
    public int storyid;
    public int show_award;
    public string stars;
    public string story;
    public string info;
    public Dictionary<int, int> starDic = new Dictionary<int, int>();
    public Dictionary<int, MStoryData> mStroy = new Dictionary<int, MStoryData>();
    public Dictionary<int, MEnemyInfoData> mEnmeyInfo = new Dictionary<int, MEnemyInfoData>();
}

public class NMissionData
{
    public int id;
    public string name;
    public List<SubMissionData> subs = new List<SubMissionData>();
}

public class MissionConfigClass : BaseConfigClass<SubMissionData>
{
    List<NMissionData> mChapters;

    protected override string Table { get { return "mission"; } }

    /// <summary>
    /// Splits "a,b;c,d" into {{"a","b"},{"c","d"}}; null or empty text gives no pairs, so an unset
    /// field adds nothing to its dictionary.
    /// </summary>
    static string[][] Pairs(string text)
    {
        if (string.IsNullOrEmpty(text)) {
            return new string[0][];
        }
        return System.Array.ConvertAll(text.Split(';'), p => p.Split(','));
    }

    protected override void OnLoad()
    {
        mChapters = Load<NMissionData>(Table + "chapter");
        foreach (SubMissionData sub in mRows) {
            foreach (string[] p in Pairs(sub.stars)) {
                // stars "1,60;2,90" gives starDic {1:60, 2:90}; a repeated key keeps the last
                // value, and a part that is not a number throws.
                sub.starDic[int.Parse(p[0])] = int.Parse(p[1]);
            }
            // story pairs map a key to a story id wrapped in MStoryData, keyed the same way as
            // stars.
            foreach (string[] p in Pairs(sub.story)) {
                MStoryData story = new MStoryData();
                story.storyid = int.Parse(p[1]);
                sub.mStroy[int.Parse(p[0])] = story;
            }
            // info entries need three parts, key, npc id and description, as "1,2001,text"; fewer
            // parts throw on the index.
            foreach (string[] p in Pairs(sub.info)) {
                MEnemyInfoData info = new MEnemyInfoData();
                info.npcid = int.Parse(p[1]);
                info.desc = p[2];
                sub.mEnmeyInfo[int.Parse(p[0])] = info;
            }
            // A sub-mission whose chapter has no row stays among the rows but is listed under no
            // chapter.
            NMissionData chapter = mChapters.Find(c => c.id == sub.chapter);
            if (chapter != null) {
                chapter.subs.Add(sub);
            }
        }
    }

    public SubMissionData GetSubMissionData(int chapter, int section)
    {
        return Rows().Find(r => r.chapter == chapter && r.section == section);
    }

    public NMissionData GetMissionData(int chapter)
    {
        // Config() runs before mChapters is read, since only OnLoad assigns it.
        Config();
        return mChapters.Find(c => c.id == chapter);
    }

    public int GetMaxChapter()
    {
        int max = 0;
        // Counts chapter ids upward from 1 and stops at the first gap: ids 1, 2 and 4 give 2, and
        // no chapter 1 gives 0.
        while (GetMissionData(max + 1) != null) {
            max++;
        }
        return max;
    }
}
