/*
 * Charge rows from the charge table. GetChargeData returns the first row with the given id, or
 * null; GetSuitGiftbagId lists the ids of rows whose suit is 1, in table order.
 */
using System.Collections.Generic;

public class ChargeData
{
    public int id;
    public string name;
    public float sale;
    public float saleorig;
    public string items;
    public int suit;
}

public class CarbonReward
{
    public int type;
    public int id;
    public int num;
}

public class ChargeConfigClass : BaseConfigClass<ChargeData>
{
    protected override string Table { get { return "charge"; } }

    public ChargeData GetChargeData(int id)
    {
        return Rows().Find(r => r.id == id);
    }

    public List<int> GetSuitGiftbagId()
    {
        return Rows().FindAll(r => r.suit == 1).ConvertAll(r => r.id);
    }
}
