/// <summary>
/// Runs all mission loading and lookup on the smission table and its smissionchapter chapter table.
/// </summary>
public class SMissionConfigClass : MissionConfigClass
{
    protected override string Table { get { return "smission"; } }
}
