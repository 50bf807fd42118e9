/// <summary>
/// Callback type for handlers that take an id and a number.
/// </summary>
public delegate void IntIntDelegate(int id, int num);
