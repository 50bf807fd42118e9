/*
 * Baby shop rows, each an id and a VIP level, from the babyshop table; GetAllBaby returns a fresh
 * copy of the list.
 */
using System.Collections.Generic;

public class BabyShopData
{
    public int id;
    public int vip;
}

public class BabyShopConfigClass : BaseConfigClass<BabyShopData>
{
    protected override string Table { get { return "babyshop"; } }

    public List<BabyShopData> GetAllBaby()
    {
        return new List<BabyShopData>(Rows());
    }
}
