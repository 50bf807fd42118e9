/// <summary>
/// Named anchor codes; TryUseController's GetAnchor returns 4, ANCHOR_CENTER.
/// </summary>
public class UIGameInfo {
	public const int ANCHOR_UPPER_CENTER = 1;
	public const int ANCHOR_CENTER = 4;
}
