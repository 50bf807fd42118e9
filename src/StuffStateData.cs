/// <summary>
/// Holds a hero, an equipment item, and state and gettype codes for one entry.
/// </summary>
public class StuffStateData {
	public NpcObject herodata;
	public ItemObject equitdata;
	public int state;
	public int gettype;
}
