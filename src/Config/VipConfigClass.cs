/// <summary>
/// Reads vip rows by string id and, from vipinfo, per-level info whose rmb field is returned as the
/// cost of a level.
/// </summary>
public class VipData
{
    public string id;
    public int item1;
    public int num;
}

public class RewardInfoData
{
    public int id;
    public string desc;
    public string payid;
    public int rmb;
}

public class VipConfigClass : BaseConfigClass<VipData>
{
    System.Collections.Generic.List<RewardInfoData> mInfos;

    protected override string Table { get { return "vip"; } }

    protected override void OnLoad()
    {
        mInfos = Load<RewardInfoData>("vipinfo");
    }

    public VipData GetVipData(string id)
    {
        return Rows().Find(r => r.id == id);
    }

    public RewardInfoData GetRewardInfoData(int vip)
    {
        // Config() runs before mInfos is read, since only OnLoad assigns it.
        Config();
        return mInfos.Find(r => r.id == vip);
    }

    public int GetVipUpCostMonwy(int vip)
    {
        RewardInfoData info = GetRewardInfoData(vip);
        // A level with no vipinfo row yields 0 rather than failing.
        return info == null ? 0 : info.rmb;
    }
}
