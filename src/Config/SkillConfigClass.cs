/// <summary>
/// Reads skill table rows, with display, effect, sound, warning, cooldown and mp fields, and finds
/// one by id, giving null when absent.
/// </summary>
public class SkillData
{
    public int id;
    public string name;
    public string icon;
    public string effect;
    public string buffmodel;
    public string sound;
    public string skillsound;
    public string warning;
    public float cd;
    public int mp;
}

public class SkillConfigClass : BaseConfigClass<SkillData>
{
    protected override string Table { get { return "skill"; } }

    public SkillData GetSkillData(int id)
    {
        return Rows().Find(r => r.id == id);
    }
}
