/*
 * Looks up shop rows by id and lists the shop ids shown under a tab.
 */
using System.Collections.Generic;

public class ShopsData
{
    public int id;
    public int tab;
    public int coin;
    public int gold;
    public int hot;
    public int sales;
}

public class ShopConfigClass : BaseConfigClass<ShopsData>
{
    protected override string Table { get { return "shop"; } }

    public ShopsData getShopsData(int id)
    {
        return Rows().Find(r => r.id == id);
    }

    // Layout 0 is every row.
    public List<int> GetShopIds(int tab)
    {
        // Tab 3 gives the ids of rows with tab 3 in table order; a tab no row uses gives an empty
        // list.
        return Rows().FindAll(r => tab == 0 || r.tab == tab).ConvertAll(r => r.id);
    }
}
