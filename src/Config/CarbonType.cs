/// <summary>
/// Stage kinds NORMAL and ELITE, plus one elite subkind value.
/// </summary>
public enum CarbonType
{
    NORMAL = 0,
    ELITE = 1,
}

public enum EliteCarbonType
{
    ELITE_SHIYONG = 9,
}
