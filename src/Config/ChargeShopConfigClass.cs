/*
 * Charge shop rows from the chargeshop table. GetChargeShopData returns the first row with the
 * given id, or null; GetAllGiftShopId lists every row's id in table order.
 */
using System.Collections.Generic;

public enum ShopLimitType
{
    BUY = 1,
    COMPOSE = 2,
}

public class ChargeShopData
{
    public int id;
    public string name;
    public int chargetype;
    public string payid;
    public int Ipurchnum;
    public int composenum;
}

public class ChargeShopConfigClass : BaseConfigClass<ChargeShopData>
{
    protected override string Table { get { return "chargeshop"; } }

    public ChargeShopData GetChargeShopData(int id)
    {
        return Rows().Find(r => r.id == id);
    }

    public List<int> GetAllGiftShopId()
    {
        return Rows().ConvertAll(r => r.id);
    }
}
