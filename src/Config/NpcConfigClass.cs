/// <summary>
/// Holds one npc table row per NPC, with combat stats, model, scale, attack range, skill and
/// sounds, and NpcConfigClass finds a row by id, giving null when none matches.
/// </summary>
public class NpcData
{
    public int id;
    public string name;
    public string icon;
    public string model;
    public int hp;
    public int attack;
    public int def;
    public int crit;
    public int hurtmiss;
    public int isBoss;
    public int hpbarnum;
    public float attackDistance;
    public float scale;
    public int skillId;
    public string attacksound1;
    public string attacksound2;
    public string attacksound3;
    public string beattacksound;
}

public class NpcConfigClass : BaseConfigClass<NpcData>
{
    protected override string Table { get { return "npc"; } }

    /// <summary>
    /// When ids repeat, the first row in table order wins.
    /// </summary>
    public NpcData GetNpcData(int id)
    {
        return Rows().Find(r => r.id == id);
    }
}
