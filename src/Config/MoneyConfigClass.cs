/*
 * Looks up money rows by id and lists, in table order, the ids of every row of one type.
 */
using System.Collections.Generic;

public class MoneyData
{
    public int id;
    public int type;
    public int num;
    public string icon;
    public int rmb;
    public string payid;
}

public class MoneyConfigClass : BaseConfigClass<MoneyData>
{
    protected override string Table { get { return "money"; } }

    public MoneyData GetMoneyData(int id)
    {
        return Rows().Find(r => r.id == id);
    }

    public List<int> GetAllMoneyId(int type)
    {
        // Gives an empty list, not null, when no row has the type.
        return Rows().FindAll(r => r.type == type).ConvertAll(r => r.id);
    }
}
