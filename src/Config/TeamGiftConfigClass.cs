/// <summary>
/// Reads teamgift rows and finds the one whose id equals a slot number, or null.
/// </summary>
public class TeamGiftData
{
    public int id;
    public int clicktype;
    public string iconpath;
}

public class TeamGiftConfigClass : BaseConfigClass<TeamGiftData>
{
    protected override string Table { get { return "teamgift"; } }

    public TeamGiftData GetData(int slot)
    {
        return Rows().Find(r => r.id == slot);
    }
}
