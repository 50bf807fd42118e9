/*
 * Compose recipes from the compose table. GetComposemData wraps, in table order, every recipe
 * whose type equals the argument in a new ComposeListData; each recipe lists its materials in
 * mStuffs.
 */
using System.Collections.Generic;

public class ComposeStuff
{
    public int id;
    public int gettype;
}

public class ComposeData
{
    public int type;
    public int index;
    public int id;
    public List<ComposeStuff> mStuffs;
}

public class ComposeListData
{
    public List<ComposeData> ComposeList;
}

public class ComposeConfigClass : BaseConfigClass<ComposeData>
{
    protected override string Table { get { return "compose"; } }

    public ComposeListData GetComposemData(int type)
    {
        ComposeListData list = new ComposeListData();
        list.ComposeList = Rows().FindAll(r => r.type == type);
        return list;
    }
}
