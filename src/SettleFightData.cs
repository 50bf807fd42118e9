/// <summary>
/// Fight result record with a win flag, used time, gold and stars, held by SettleFightController.
/// </summary>
public class SettleFightData
{
    public int isWin;
    public int UserTime;
    public int Gold;
    public int Star;
}
