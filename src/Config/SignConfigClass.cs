/// <summary>
/// Reads sign table rows, keyed by string id, each naming an item and count, and finds one by exact
/// id.
/// </summary>
public class SignData
{
    public string id;
    public int item;
    public int num;
}

public class SignConfigClass : BaseConfigClass<SignData>
{
    protected override string Table { get { return "sign"; } }

    public SignData GetSignData(string id)
    {
        return Rows().Find(r => r.id == id);
    }
}
