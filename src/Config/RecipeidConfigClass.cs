/// <summary>
/// Reads recipe table rows that tie a piece id and count to a compose id, finding the first row for
/// a piece id.
/// </summary>
public class PieceData
{
    public int pieceid;
    public int piecenum;
    public int type;
    public int composeid;
}

public class RecipeidConfigClass : BaseConfigClass<PieceData>
{
    protected override string Table { get { return "recipe"; } }

    public PieceData GetData(int pieceid)
    {
        return Rows().Find(r => r.pieceid == pieceid);
    }
}
