/// <summary>
/// Lab fight result with win flag, round, time, gold, and old and new points.
/// </summary>
public class SettleLabelData
{
    public int isWin;
    public int Round;
    public int UserTime;
    public int Gold;
    public int OldPoint;
    public int Point;
}
