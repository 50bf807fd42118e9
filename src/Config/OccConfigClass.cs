/// <summary>
/// Reads occ table rows, each with name, icon, quality and skill id, and finds one by id or returns
/// null.
/// </summary>
public class OccData
{
    public int id;
    public string name;
    public string icon;
    public int quality;
    public int skillId;
}

public class OccConfigClass : BaseConfigClass<OccData>
{
    protected override string Table { get { return "occ"; } }

    public OccData GetOccData(int id)
    {
        return Rows().Find(r => r.id == id);
    }
}
