/*
 * Merges the equipment table and the props table into one item list, so a single id lookup covers
 * both kinds and an as cast tells them apart.
 */
using System.Collections.Generic;

public class ItemsData
{
    public int id;
    public string name;
    public string desc;
    public string icon;
    public string cardmode;
    public int quality;
    public int type;
    public int subtype;
}

public class EquitmentProp
{
    public int PropType;
    public int PropValue;
}

public class EquitmentData : ItemsData
{
    public int evolutionId;
    public List<EquitmentProp> baseprops;
    public List<EquitmentProp> inc_props;
}

public class PropData : ItemsData
{
    public int value;
}

public class ItemsConfigClass : BaseConfigClass<ItemsData>
{
    protected override string Table { get { return "equipment"; } }

    protected override List<ItemsData> LoadRows()
    {
        // Equipment rows go in first, so if an id appears in both tables, Find returns the
        // equipment row and the props row is never reached.
        List<ItemsData> rows = new List<ItemsData>(Load<EquitmentData>(Table));
        rows.AddRange(Load<PropData>("props"));
        return rows;
    }

    public ItemsData GetItemData(int id)
    {
        return Rows().Find(r => r.id == id);
    }

    public EquitmentData GetEquitmentData(int id)
    {
        // Null when the id is missing or names a props row, because the as cast yields null for
        // PropData.
        return GetItemData(id) as EquitmentData;
    }
}
