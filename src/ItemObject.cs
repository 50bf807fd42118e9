/// <summary>
/// An item with a count and an upgrade level. Equipment of subtype 1 yields attack and subtype 2
/// yields HP, computed as base plus increment times addlevel, for example 50 + 10 × 3 = 80. Any
/// other item yields 0.
/// </summary>
public class ItemObject
{
    public int itemid;
    public int num;
    public int addlevel;
    public int equipheroid;
    public int equipitemid;

    int Prop(int subtype)
    {
        EquitmentData data = ConfigManager.Instance.ItemsConfigClass.GetEquitmentData(itemid);
        if (data == null || data.subtype != subtype) {
            return 0;
        }
        return data.baseprops[0].PropValue + data.inc_props[0].PropValue * addlevel;
    }

    public int GetEquitAttack()
    {
        return Prop(1);
    }

    public int GetEquitHp()
    {
        return Prop(2);
    }
}
