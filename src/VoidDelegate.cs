/// <summary>
/// Callback that takes no arguments and returns nothing, for simple notifications.
/// </summary>
public delegate void VoidDelegate();
