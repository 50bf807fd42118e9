/// <summary>
/// Gift costs keyed by a string id from the cost table; GetData returns the first match or null.
/// </summary>
public class GiftCostData
{
    public string id;
    public float sale;
}

public class CostConfigClass : BaseConfigClass<GiftCostData>
{
    protected override string Table { get { return "cost"; } }

    public GiftCostData GetData(string id)
    {
        return Rows().Find(r => r.id == id);
    }
}
