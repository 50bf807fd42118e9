/// <summary>
/// Named pop effect codes; TryUseController's GetPopEffect returns 0, Nothing.
/// </summary>
public class UIPopEffect {
	public const int Nothing = 0;
	public const int Transparent = 2;
}
