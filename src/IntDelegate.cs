/// <summary>
/// Callback type for handlers that take one integer id.
/// </summary>
public delegate void IntDelegate(int id);
