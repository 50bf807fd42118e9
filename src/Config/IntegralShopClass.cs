/*
 * Reads the integralshop table and finds a row by id, or returns all rows as a list.
 */
using System.Collections.Generic;

public class IntegralShopData
{
    public int id;
    public int type;
    public int itemid;
    public int num;
    public int point;
}

public class IntegralShopClass : BaseConfigClass<IntegralShopData>
{
    protected override string Table { get { return "integralshop"; } }

    public IntegralShopData GetData(int id)
    {
        return Rows().Find(r => r.id == id);
    }

    public List<IntegralShopData> GetAllData()
    {
        // A fresh list each call, so adding or removing entries leaves the loaded rows untouched,
        // though the row objects themselves are shared.
        return new List<IntegralShopData>(Rows());
    }
}
