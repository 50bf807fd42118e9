/// <summary>
/// Holds the one event dispatcher that all client code shares.
/// </summary>
public class IClientEventManager {
	public static ClientEventDispatcher ClientDispatcher = new ClientEventDispatcher();
}
