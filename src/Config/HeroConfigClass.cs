/*
 * Hero rows from the hero table, split by their baby field: rows with baby 0 are heroes and rows
 * with baby 1 are babies.
 */
using System.Collections.Generic;

public class HeroData
{
    public int id;
    public string name;
    public string desc;
    public string icon;
    public string modelicon;
    public string shopicon;
    public string model;
    public int quality;
    public int levelmax;
    public int natural;
    public int attack;
    public int attack_inc;
    public int hp;
    public int hp_inc;
    public int crit;
    public int hurtmiss;
    public int skillId;
    public int evolutionId;
    public string attacksound1;
    public string attacksound2;
    public string attacksound3;
    public string beattacksound;
    public int baby;
}

public class HeroConfigClass : BaseConfigClass<HeroData>
{
    protected override string Table { get { return "hero"; } }

    public HeroData GetHeroData(int id)
    {
        // Returns the first row with the given id, or null if there is none.
        return Rows().Find(r => r.id == id);
    }

    public List<int> GetAllHeroId()
    {
        // Rows with a baby value other than 0 or 1 fall into neither this list nor GetBabysData.
        return Rows().FindAll(r => r.baby == 0).ConvertAll(r => r.id);
    }

    public List<HeroData> GetBabysData()
    {
        return Rows().FindAll(r => r.baby == 1);
    }
}
