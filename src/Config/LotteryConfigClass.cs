/*
 * Loads lottery pools, sums each pool's item weights into totaldegree, and finds the next reward
 * tier for a draw count in the lotteryreward table.
 */
using System.Collections.Generic;

public class LotteryItemData
{
    public int degree;
    public int type;
    public int itemid;
    public int num;
}

public class LotteryListData
{
    public int id;
    public int totaldegree;
    public List<LotteryItemData> itemlist;
}

public class LotteryRewardData
{
    public int cout;
    public int poolid;
}

public class LotteryConfigClass : BaseConfigClass<LotteryListData>
{
    List<LotteryRewardData> mRewards;

    protected override string Table { get { return "lottery"; } }

    protected override void OnLoad()
    {
        foreach (LotteryListData pool in mRows) {
            // The sum starts at 1, not 0, so a pool with items of degree 2 and 3 gets totaldegree
            // 6, and an empty pool gets 1.
            pool.totaldegree = 1;
            foreach (LotteryItemData item in pool.itemlist) {
                pool.totaldegree += item.degree;
            }
        }
        mRewards = Load<LotteryRewardData>("lotteryreward");
    }

    public LotteryListData GetDataList(int id)
    {
        return Rows().Find(r => r.id == id);
    }

    /// <summary>
    /// Picks the tier with the smallest cout not below count: tiers 10, 30 and 50 with count 12
    /// give 30, count 30 gives 30, and a count past every tier gives null.
    /// </summary>
    public LotteryRewardData GetNestRewardItem(int count)
    {
        // Config() runs before mRewards is read, since only OnLoad assigns it.
        Config();
        LotteryRewardData next = null;
        foreach (LotteryRewardData r in mRewards) {
            if (r.cout >= count && (next == null || r.cout < next.cout)) {
                next = r;
            }
        }
        return next;
    }
}
